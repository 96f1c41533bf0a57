// Stand-in for Interop.SpeechLib, the interop of the Windows speech (SAPI 5) COM library, with the
// members the forms call: SpVoice/SpVoiceClass.GetVoices and the token list. There is no SAPI here:
// the device is a plain one with one voice per line of the SPEECHLIB_VOICES environment variable
// (default: one voice, "stand-in"); each call is printed to standard error, so a run shows what the
// plug-in asked of the device. The actual speaking is done by JalvinoVoicePlay.
using System;
using System.Collections.Generic;

namespace SpeechLib
{
    public interface ISpeechObjectToken
    {
        string GetDescription(int Locale = 0);
    }

    public interface ISpeechObjectTokens
    {
        int Count { get; }
        ISpeechObjectToken Item(int Index);
    }

    public class SpVoiceClass
    {
        public virtual ISpeechObjectTokens GetVoices(string RequiredAttributes, string OptionalAttributes)
        {
            string env = Environment.GetEnvironmentVariable("SPEECHLIB_VOICES");
            string[] names = string.IsNullOrEmpty(env) ? new[] { "stand-in" } : env.Split('\n');
            Console.Error.WriteLine("SpeechLib: GetVoices -> {0} voice(s)", names.Length);
            List<ISpeechObjectToken> list = new List<ISpeechObjectToken>();
            foreach (string n in names)
            {
                list.Add(new Token(n));
            }
            return new Tokens(list);
        }

        class Token : ISpeechObjectToken
        {
            readonly string name;
            public Token(string name) { this.name = name; }
            public string GetDescription(int Locale = 0) { return name; }
        }

        class Tokens : ISpeechObjectTokens
        {
            readonly List<ISpeechObjectToken> list;
            public Tokens(List<ISpeechObjectToken> list) { this.list = list; }
            public int Count { get { return list.Count; } }
            public ISpeechObjectToken Item(int Index)
            {
                Console.Error.WriteLine("SpeechLib: voice {0} = {1}", Index, list[Index].GetDescription());
                return list[Index];
            }
        }
    }

    public class SpVoice : SpVoiceClass
    {
    }
}
