// Plain stand-in of the ad service, written from FyberManager's calls: every request is answered at once
// with an ad, and showing one prints its kind. The integration test suite only says that it opened.
using System;

namespace FyberPlugin
{
    public static class IntegrationAnalyzer
    {
        public static void ShowTestSuite() => Console.WriteLine("Integration test suite opened");
    }

    public class Ad
    {
        public string kind;

        public static Ad Request(string kind) => new Ad { kind = kind };

        public bool Show()
        {
            Console.WriteLine(kind + " shown");
            return true;
        }
    }
}
