// Stand-in for the native app that embeds the player: it prints each message it gets and answers nothing.
using System;

public static class NativeApp
{
    public static string Receive(string message)
    {
        Console.WriteLine("NativeApp got: " + message);
        return null;
    }
}
