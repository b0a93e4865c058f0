// Stands in for the board's serial line: a pseudo-terminal opened through libc (Linux), whose
// slave path a serial port client opens as if it were the board's port.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Stubs.Board
{
    public sealed class Pty : IDisposable
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100;
        const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events; public short revents; }

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern nint read(int fd, byte[] buffer, nint count);
        [DllImport("libc", SetLastError = true)] static extern nint write(int fd, byte[] buffer, nint count);
        [DllImport("libc", SetLastError = true)] static extern int poll(ref PollFd fds, nuint count, int timeout);
        [DllImport("libc")] static extern int close(int fd);

        int _fd;

        public Pty()
        {
            _fd = posix_openpt(O_RDWR | O_NOCTTY);
            if (_fd < 0 || grantpt(_fd) != 0 || unlockpt(_fd) != 0)
                throw new IOException("No pseudo-terminal: error " + Marshal.GetLastWin32Error());
            Path = Marshal.PtrToStringAnsi(ptsname(_fd));
        }

        /// <summary>
        /// The slave side, the path a client opens as its serial port.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// The bytes the client sent, or none after timeout ms. While no client holds the slave
        /// open the master reports a hang-up, which counts as nothing to read.
        /// </summary>
        public byte[] Read(int timeout)
        {
            PollFd p = new PollFd { fd = _fd, events = POLLIN };
            if (poll(ref p, 1, timeout) <= 0 || (p.revents & POLLIN) == 0)
            {
                if (p.revents != 0)
                    System.Threading.Thread.Sleep(timeout);
                return new byte[0];
            }
            byte[] buffer = new byte[4096];
            nint count = read(_fd, buffer, buffer.Length);
            return count <= 0 ? new byte[0] : buffer.AsSpan(0, (int)count).ToArray();
        }

        public void Write(byte[] data)
        {
            write(_fd, data, data.Length);
        }

        public void Dispose()
        {
            if (_fd >= 0)
                close(_fd);
            _fd = -1;
        }
    }
}
