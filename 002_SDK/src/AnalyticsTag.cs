/// <summary>
/// Gives each analytics event a fixed unsigned 32-bit code, grouped by hundreds into session,
/// build, progression, and tutorial or quest events; the trailing comments show the pipe-separated
/// payload layout for many tags.
/// </summary>
public enum AnalyticsTag : System.UInt32
{
	/// <summary>
	/// Zero is what default(AnalyticsTag) yields, so an unset tag reads as NONE.
	/// </summary>
	NONE			= 0,

	STUCK			= 11,	// stuck|<compressed_game_status>	
	VOTE_REQUEST	= 12,	// vote|<object>
	VOTE_FOLLOW		= 13,	// vote|<true|false, atTheBeginning>

	LOADING_BEGIN	= 14,
	LOADING_END		= 15,


	SESSION_BEGIN		= 101,	// SESSION|BEGIN|pen
	SESSION_END			= 102,
	SESSION_PAUSED		= 103,	// SESSION|PAUSED
	SESSION_CONTINUE	= 104,	// SESSION|CONTINUE

	BUILD_START		= 201,	// Build|BEGIN|uid|cost
	BUILD_COMPLETE	= 202,	// Build|END|uid|cost
	BUILD_SALE		= 203,	// Build|Sale|uid


//-------------------
	LEVELUP			= 301,	// levelup|<from:to>
	RENAMED			= 302,	// renamed|<user|farm|builfing|srorage>|<from:to>
	STORAGE_UP		= 303,	// Storage|upgrade|<slot>|<from:to>
	DONATE			= 304,	// donate|<success|failed|resourcedonate|citizendonate>|<username>
//-------------------

	TUTORIAL_STAGE_BEGIN	= 401,
	TUTORIAL_STAGE_END		= 402,
	QUEST_BEGIN		= 403,	// QUEST|BEGIN|id
	QUEST_END		= 404,	// QUEST|END|id|reason
	CITIZEN_OFFER	= 405,
	ORDER_DONE		= 406,
	ORDER_CANCEL	= 407,

	REPAIRED		= 508,	// REPAIRED|uid|armor

}
