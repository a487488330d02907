// Stand-in for SAPI's interop (SpeechLib): speech is a host service these machines lack, so
// SpVoice prints the text it would speak.
using System;

namespace SpeechLib
{
    public enum SpeechVoiceSpeakFlags
    {
        SVSFlagsAsync = 1
    }

    public class SpVoice
    {
        public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
        {
            Console.WriteLine("SpVoice.Speak: " + Text);
            return 0;
        }
    }
}
