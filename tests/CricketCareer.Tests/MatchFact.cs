// A test of the match's rules: it runs once the match cluster is in the build (until the shop classes it needs
// build, CricketCareer.csproj leaves it out and these tests are skipped). Types are reached by reflection.
using System;
using Xunit;

public class MatchFact : FactAttribute
{
	public static Type T (string name) { return Type.GetType (name + ", CricketCareer"); }
	public static dynamic New (string name, params object[] args) { return Activator.CreateInstance (T (name), args); }

	public MatchFact ()
	{
		if (T ("MatchSim") == null) Skip = "the match cluster is not in the build yet (see README: left-out files)";
	}
}
