/*
 * Builds a new-user record and queues it. All three NewUser overloads call CreateNewUser and pass
 * null for every field they do not take. CreateNewUser adds only the fields that were supplied,
 * each keyed by its server name from GA_ServerFieldTypes.Fields. If no field was added, nothing is
 * queued. Otherwise the table goes to GA_Queue under the GA_User category.
 */
using UnityEngine;
using System.Collections;

public class GA_User
{
    /// <summary>
    /// Unknown adds no gender field at all.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
	
	/// <summary>
	/// Example: NewUser(Male, 1990, null) produces a table holding only gender 'M' and birth year
	/// "1990".
	/// </summary>
	public void NewUser(GA_User.Gender gender, int? birth_year, int? friend_count)
    {
		CreateNewUser(gender, birth_year, friend_count, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
    }
	
	/// <summary>
	/// In this overload the six install fields and facebookID are always null.
	/// </summary>
	public void NewUser(GA_User.Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion,
						string sdk, string android_adID)
    {
        CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion,
						sdk, null, null, null, null, null, null, null, android_adID);
    }
    
	public void NewUser(GA_User.Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion,
						string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd, string installKeyword,
						string facebookID, string android_adID)
	{
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion,
						sdk, installPublisher, installSite, installCampaign, installAdgroup, installAd, installKeyword, facebookID, android_adID);
	}
	
    private void CreateNewUser(GA_User.Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion,
						string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd, string installKeyword,
						string facebookID, string android_adID)
    {		
		Hashtable table = new Hashtable();
		
		// Gender is stored as the char 'M' or 'F', while every other value is a string.
		if(gender == Gender.Male)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M');
		}
		else if(gender == Gender.Female)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F');
		}
		
		// A birth year of 0 is treated as absent, the same as null.
		if(birth_year.HasValue && birth_year.Value != 0)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());
		}
		
		// A friend_count of 0 is still sent; only null leaves the field out.
		if(friend_count.HasValue)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());
		}
		
		// For each string parameter, only null means absent, so an empty string is still added.
		if(ios_id != null) 
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);
		}
		
		if(android_id != null) 
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);
		}
		
		if(platform != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);
		}
		
		if(device != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);
		}
		
		if(os != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);
		}
		
		if(osVersion != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);
		}
		
		if(sdk != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);
		}
		
		if(installPublisher != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);
		}
		
		if(installSite != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);
		}
		
		if(installCampaign != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);
		}
		
		if(installAdgroup != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);
		}
		
		if(installAd != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);
		}
		
		if(installKeyword != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);
		}
		
		if(facebookID != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.FacebookID], facebookID);
		}
		
		if(android_adID != null)
		{
			table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.AndroidAdID], android_adID);
		}
		
		// Calling with Unknown and every other value null or zero ends here, and nothing is
		// queued.
		if(table.Count == 0)
		{
			GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");
			return;
		}
		
		GA_Queue.AddItem(table, GA_Submit.CategoryType.GA_User, false);
    }
}
