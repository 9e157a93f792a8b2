using System.Collections;

// What MatchSim.ShowTutorial hands a tutorial task to.
public delegate IEnumerator TaskShowTutorial();
