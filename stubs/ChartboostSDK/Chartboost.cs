// Stand-in for the Chartboost ad service: it shows no ad and prints a line for each one asked for.
using System;

namespace ChartboostSDK {

public class CBLocation {
	readonly string name;

	CBLocation (string name) { this.name = name; }

	public static CBLocation locationFromName (string name) => new CBLocation(name);
	public override string ToString () => name;
}

public static class Chartboost {
	public static void showInterstitial (CBLocation location) {
		Console.WriteLine("interstitial asked for at " + location);
	}
}
}
