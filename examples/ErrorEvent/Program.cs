using System;
using System.IO;

namespace ErrorEvent
{
    /// <summary>
    /// Raises a MiniCompiler.ErrorEventHandler event once; its handler prints what it received.
    /// </summary>
    internal class Program
    {
        private static event MiniCompiler.ErrorEventHandler Error;

        private static void Main(string[] args)
        {
            Error += (sender, e) => Console.WriteLine("Error from " + sender + ": " + e.GetException().Message);
            Error?.Invoke("the compiler", new ErrorEventArgs(new FormatException("unknown statement 'sya'")));
        }
    }
}
