/*
 * Holds a quest's description strings, its tasks and a completion flag.
 */
using System.Collections.Generic;

public class Quest {
	public List<string> description = new List<string>();
    public List<Task> tasks = new List<Task>();          
    public bool complete = false;
}
