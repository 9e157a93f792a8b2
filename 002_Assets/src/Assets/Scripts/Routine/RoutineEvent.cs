using System.Collections;

// A signal that a routine waits for (Routine.runTask), with the data that the one who triggers it hands on.
public class RoutineEvent
{
	public bool triggered;
	public Hashtable Data = new Hashtable();

	public void trigger()
	{
		triggered = true;
	}

	public void resetData()
	{
		triggered = false;
		Data.Clear();
	}

	public void addData(string key, object value)
	{
		Data[key] = value;
	}
}
