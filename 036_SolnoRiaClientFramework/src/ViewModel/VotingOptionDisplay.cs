/*
 * Supplies display text for voting options by position: five rating symbols and the numbers 1 to
 * 10. Each list is built on first read and then reused.
 */
using System.Collections.Generic;

namespace SolnoRia.ClientFramework.ViewModel
{
    public class VotingOptionDisplay
    {
        static List<string> _symbols;
        static List<string> _number;

        public static List<string> Symbols
        {
            get
            {
                return (_symbols = _symbols ?? new List<string>()
                {
                    "++",
                    "+",
                    "0",
                    "-",
                    "--"
                });
            }

        }
        public static List<string> Numbles
        {
            get
            {
                return (_number = _number ?? new List<string>()
                {
                    "1", 
                    "2", 
                    "3", 
                    "4", 
                    "5", 
                    "6", 
                    "7", 
                    "8", 
                    "9", 
                            "10"
                });
            }

        }
        public static string GetSymbols(int index)
        {
            // Out-of-range positions give an empty string instead of throwing; for example,
            // GetSymbols(1) is "+" and GetSymbols(5) is empty.
            if(index<0 ||index>4)
                return string.Empty;
            return Symbols[index];
        }

        public static string GetNumber(int index)
        {
            // The bound 9 is the last position of Numbles, so GetNumber(0) is "1", GetNumber(9) is
            // "10" and GetNumber(10) is empty.
            if (index < 0 || index > 9)
                return string.Empty;
            return Numbles[index];
        }
    }
}
