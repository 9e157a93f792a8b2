using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//The match's commentary box: the newest lines, the latest at the bottom
public class DisplayCommentary : MonoBehaviour
{
	public Text commentaryText;
	public int maxLines = 3;
	public List<string> lines = new List<string> ();

	public void AddCommentary (MatchSim.Commentry item)
	{
		string line = item.TextCommentry ();
		if (string.IsNullOrEmpty (line))
			return;
		lines.Add (line);
		if (lines.Count > maxLines)
			lines.RemoveAt (0);
		commentaryText.text = string.Join ("\n", lines.ToArray ());
	}
}
