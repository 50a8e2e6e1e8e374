// Stand-in for the analytics service's client (GA, GA_Submit, GA_ServerFieldTypes), written from
// how src/Analytics.cs and src/GA_User.cs call it. Nothing leaves the machine: events go into
// GA_Queue and the log only.
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Entry point: GA.API.Design.NewEvent queues a design event; GA.LogWarning writes a warning.
/// </summary>
public static class GA {

	private static readonly ApiClient api = new ApiClient();

	public static ApiClient API {
		get { return api; }
	}

	public static void LogWarning(string message) {
		UnityEngine.Debug.LogWarning(message);
	}

	public sealed class ApiClient {
		private readonly DesignEvents design = new DesignEvents();

		internal ApiClient() {
		}

		public DesignEvents Design {
			get { return design; }
		}
	}

	public sealed class DesignEvents {
		/// <summary>Field key of a design event's id, e.g. "Free Version:Title Screen".</summary>
		public const string EVENT_ID_KEY = "event_id";

		internal DesignEvents() {
		}

		/// <summary>
		/// Queues one design event holding only its id.
		/// </summary>
		public void NewEvent(string eventName) {
			Hashtable table = new Hashtable();
			table.Add(EVENT_ID_KEY, eventName);
			GA_Queue.AddItem(table, GA_Submit.CategoryType.GA_Design, false);
		}
	}
}

public static class GA_Submit {
	/// <summary>
	/// The kind of a queued item: a design event or a new-user record.
	/// </summary>
	public enum CategoryType {
		GA_Design,
		GA_User
	}
}

public static class GA_ServerFieldTypes {
	/// <summary>
	/// The user fields GA_User can send.
	/// </summary>
	public enum FieldType {
		Gender,
		Birth_year,
		Friend_Count,
		Ios_id,
		Android_id,
		Platform,
		Device,
		Os,
		OsVersion,
		Sdk,
		InstallPublisher,
		InstallSite,
		InstallCampaign,
		InstallAdgroup,
		InstallAd,
		InstallKeyword,
		FacebookID,
		AndroidAdID
	}

	/// <summary>
	/// The key each field is queued under. Read-only; every FieldType has a distinct key.
	/// </summary>
	public static readonly Dictionary<FieldType, string> Fields = new Dictionary<FieldType, string> {
		{ FieldType.Gender, "gender" },
		{ FieldType.Birth_year, "birth_year" },
		{ FieldType.Friend_Count, "friend_count" },
		{ FieldType.Ios_id, "ios_id" },
		{ FieldType.Android_id, "android_id" },
		{ FieldType.Platform, "platform" },
		{ FieldType.Device, "device" },
		{ FieldType.Os, "os" },
		{ FieldType.OsVersion, "os_version" },
		{ FieldType.Sdk, "sdk" },
		{ FieldType.InstallPublisher, "install_publisher" },
		{ FieldType.InstallSite, "install_site" },
		{ FieldType.InstallCampaign, "install_campaign" },
		{ FieldType.InstallAdgroup, "install_adgroup" },
		{ FieldType.InstallAd, "install_ad" },
		{ FieldType.InstallKeyword, "install_keyword" },
		{ FieldType.FacebookID, "facebook_id" },
		{ FieldType.AndroidAdID, "android_ad_id" }
	};
}
