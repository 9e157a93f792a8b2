/*
 * Keeps objectives grouped by category, reached through a static instance set when the component
 * is constructed. Objectives must be registered with addObjective before they are read or checked.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class CCObjective
{
    public string textDetail;
    
    public abstract bool checkDone();
}

public class MGObjectives : MonoBehaviour
{
    public enum CCObjectTypes
    {
        Batting,
        Bowling,
    }

    static MGObjectives instance; 

    public Dictionary<CCObjectTypes, List<CCObjective>> dictObjectives = new Dictionary<CCObjectTypes, List<CCObjective>>();
    
    public MGObjectives()
    {
        instance = this;
    }
    
    public void addObjective(CCObjectTypes type, CCObjective obj)
    {
        // The first objective of a category creates its list, and later ones append to it.
        if (dictObjectives.ContainsKey(type))
        {
            dictObjectives[type].Add(obj);
        }
        else
        {
            dictObjectives.Add(type, new List<CCObjective>());
            dictObjectives[type].Add(obj);
        }
    }
    
    public static MGObjectives Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException for a category that never had an objective added.
    /// </summary>
    public List<CCObjective> getObjective(CCObjectTypes type)
    {
        return dictObjectives[type];
    }
		
	public void recordUserBatScore ()
	{
        // Evaluates every batting objective, ignoring the checkDone results; the lookup throws if
        // no batting objective was registered.
        foreach (CCObjective obj in dictObjectives[CCObjectTypes.Batting])
        {
            obj.checkDone();
        }
	}

	public void recordUserBowlScore ()
	{

	}
}
