using UnityEngine;

/// <summary>
/// Achievement state.
/// </summary>
public class AchievementData 
{
	/// <summary>
	/// Stored as 0 or 1, so the numbers must stay as they are.
	/// </summary>
	public enum STATE{
		DISABLED = 0,
		ENABLED = 1
	};
	
	public int ID;
	public AllAchievementsData.ACHIEVEMENT Name;
	public STATE State;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="AchievementData"/> class.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	/// <param name='achievement'>
	/// Achievement.
	/// </param>
	/// <param name='state'>
	/// State.
	/// </param>
	public AchievementData(int id, AllAchievementsData.ACHIEVEMENT achievement, AchievementData.STATE state)
	{
		ID = id;
		Name = achievement;
		State = state;
	}
	
	/// <summary>
	/// Copy constructor: copies the three fields, so changing the copy leaves the source as it was.
	/// </summary>
	public AchievementData(AchievementData data)
	{
		ID = data.ID;
		Name = data.Name;
		State = data.State;
	}

	public override string ToString ()
	{
		return string.Format ("[AchievementData] id: {0}, name: {1}, state: {2}", this.ID , this.Name, this.State);
	}
}
