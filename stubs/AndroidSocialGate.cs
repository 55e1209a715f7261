// Stand-in for the phone's share sheet (AndroidSocialGate): it writes caption and message to the
// console.
using System;

public static class AndroidSocialGate {
	public static void StartShareIntent (string caption, string message, string image) {
		Console.WriteLine("share sheet: " + caption + " | " + message);
	}
}
