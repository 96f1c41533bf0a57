// Stand-in for JalvinoVoicePlay.exe, the voice-announcement program the payment plug-ins start after
// a payment with two arguments: the text to say ("微信到账12元") and the voice index. There is no
// speech device here: it prints what it was asked to announce and appends it, with the time, to
// JalvinoVoicePlay.log beside itself.
using System;
using System.IO;

namespace JalvinoVoicePlay
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: JalvinoVoicePlay <text> [voice index]");
                return 64;
            }
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} voice {1}: {2}", DateTime.Now, args.Length > 1 ? args[1] : "0", args[0]);
            Console.WriteLine(line);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalvinoVoicePlay.log"), line + Environment.NewLine);
            return 0;
        }
    }
}
