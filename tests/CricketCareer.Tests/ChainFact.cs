// A test of the start chain: it runs once DataManager and the screens are in the build (until the match and
// shop classes they need build, CricketCareer.csproj leaves them out and these tests are skipped).
using System;
using Xunit;

public class ChainFact : FactAttribute
{
	public static readonly bool built = Array.TrueForAll (new[] { "DataManager", "StartScene", "CountrySelection", "PlayerInfo_WC", "NewsShowController", "Home" },
		n => Type.GetType (n + ", CricketCareer") != null);

	public ChainFact ()
	{
		if (!built) Skip = "DataManager and the start screens are not in the build yet (see README: left-out files)";
	}

	// DataManager.instance, read through reflection so that the tests build without it
	public static dynamic DM { get { return Type.GetType ("DataManager, CricketCareer").GetField ("instance").GetValue (null); } }
}
