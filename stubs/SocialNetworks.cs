// Stand-in of the phone's native share sheet: the shared title and link are printed as one line.
using System;

public class SocialNetworks
{
	public static void ShareURL (string title, string url)
	{
		Console.WriteLine ("Share: " + title + " " + url);
	}
}
