using System;

//A line of a record table: who and how much
[Serializable]
public class RecordEntry
{
	public string name;
	public string value;

	public RecordEntry (string name, string value)
	{
		this.name = name;
		this.value = value;
	}
}
