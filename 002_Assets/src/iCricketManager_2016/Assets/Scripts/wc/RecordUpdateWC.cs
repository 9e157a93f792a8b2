/*
 * Fills one row of three text fields (name, record, position) and switches all three between a
 * highlight colour and white.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordUpdateWC : MonoBehaviour {
	public Text Name;
	public Text Record;
	public Text Pos;
	public void PopulateRow(string name, string record, string pos) {
		Name.text = name;
		this.Record.text = record;
		Pos.text = pos;
	}
	public void FontColorChange() {
		// FontColorReset undoes this colour by setting all three fields back to white.
		Name.color = new Color(1, 0.87f, 0.33f, 1);
		Record.color = new Color(1, 0.87f, 0.33f, 1);
		Pos.color = new Color(1, 0.87f, 0.33f, 1);
	}
	public void FontColorReset() {
		Name.color = Color.white;
		Record.color = Color.white;
		Pos.color = Color.white;
	}
}
