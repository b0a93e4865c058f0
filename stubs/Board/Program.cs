// Stands in for the gimbal controller board: opens a pseudo-terminal, prints the path to connect
// the program to, and plays the board on it until Enter is pressed.
using System;

namespace Stubs.Board
{
    static class Program
    {
        static void Main()
        {
            using (Board board = new Board())
            {
                Console.WriteLine(board.Path);
                Console.Error.WriteLine("Playing the board on {0}; press Enter to stop.", board.Path);
                Console.ReadLine();
            }
        }
    }
}
