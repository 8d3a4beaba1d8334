namespace NumberGenerator
{
    using System;

    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            return 0;
        }
    }
}
