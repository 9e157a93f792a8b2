using System.Collections;

//A signal a routine waits for (Routine.runTask); it can carry data to the waiting flow
public class RoutineEvent
{
	public bool triggered;
	public Hashtable Data = new Hashtable ();

	public void trigger ()
	{
		triggered = true;
	}

	public void addData (string key, object value)
	{
		Data [key] = value;
	}

	public void resetData ()
	{
		Data.Clear ();
	}
}
