// Stand-in of the phone's toast plug-in: the message is printed as one line.
using System;

public class ShowToast
{
	public static void showToastMessage (string message)
	{
		Console.WriteLine ("Toast: " + message);
	}
}
