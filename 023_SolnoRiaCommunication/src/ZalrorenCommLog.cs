/*
 * Formats a block of log text into timestamped lines and writes it to a StreamWriter, swallowing
 * any error. The first non-empty line gets the timestamp and prefix, and later lines are indented
 * by spaces of the same width, so they line up under the first.
 */
using System;
using System.IO;

namespace SolnoRia.Communication
{
    class ZalrorenCommLog
    {
        public void Log(StreamWriter swLog, string prefix, string log)
        {
            char[] charsToTrim = { '\n' };
            try
            {
                if (swLog == null || log.Equals("") || log.Equals("\u0006"))
                {
                    return;
                }

                DateTime now = DateTime.Now;
                string[] lines = log.Split(charsToTrim);
                string temp = "";
                // Month and day are not zero-padded, while hours, minutes and seconds get two
                // digits and milliseconds three.
                prefix = now.Year + "/" + now.Month + "/" + now.Day + "-" +
                    now.Hour.ToString("00") + ":" + now.Minute.ToString("00") + ":" + now.Second.ToString("00") + "." +
                    now.Millisecond.ToString("000") + " - " + prefix;
                int tpl = prefix.Length;
                int count = 0;
                foreach (string line in lines)
                {
                    // Empty segments still advance count, so for "\nA" the line "A" gets only
                    // indentation and no timestamp.
                    if ("" != line)
                    {
                        if (count == 0)
                            temp += prefix + line;
                        else
                        { // insert spaces for prefix length
                            for (int i = 0; i < tpl; i++)
                                temp += " ";
                            temp += line;
                        }
                        // Splitting on LF leaves a CR on CRLF lines, so only LF is added; for
                        // "A\r\nB" both lines end in CRLF.
                        if ('\r' == line[line.Length - 1]) // line ended with CR
                            temp += "\n";
                        else
                            temp += "\r\n";
                    }

                    count++;
                }

                try
                {
                    swLog.Write(temp);
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }
        }


    }
}
