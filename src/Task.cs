/// <summary>
/// Holds one quest step: its type, location (castle by default), enemy, difficulty, completion flag
/// and id within its quest.
/// </summary>
public class Task {	
	
	public enum TaskType{BATTLE,SHOP};
	public enum Difficulty{EASY,MEDIUM,HARD};
	
	public Quest quest;	
	public int id;
	public TaskType taskType;
	public Arena.Location location = Arena.Location.CASTLE;
    public Enemy.Type enemy;
    public Difficulty difficulty;
    public bool isComplete = false;
	public int repeatNumOfTimes;
}
