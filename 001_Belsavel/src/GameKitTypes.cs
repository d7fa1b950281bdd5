/// <summary>
/// Enums for game-network features: leaderboard collections and time spans, invites, match data
/// modes and types, player photos, and turn-based match states.
/// </summary>
public enum GK_CollectionType
{
  FRIENDS = 0,
  GLOBAL = 1
}

public enum GK_InviteRecipientResponse
{
  Accepted,
  Declined,
  Failed,
  Incompatible,
  UnableToConnect,
  NoAnswer
}

public enum GK_MatchSendDataMode
{
  RELIABLE,
  UNRELIABLE
}

public enum GK_MatchType
{
  TurnBased,
  RealTime
}

public enum GK_PhotoSize
{
  GKPhotoSizeSmall,
  GKPhotoSizeNormal
}

public enum GK_PlayerConnectionState
{
  Unknown,
  Connected,
  Disconnected
}

public enum GK_TimeSpan
{
  /// <summary>
  /// Explicit values 0 to 2 keep these numbers fixed even if members are reordered.
  /// </summary>
  TODAY = 0,
  WEEK = 1,
  ALL_TIME = 2
}

public enum GK_TurnBasedMatchOutcome
{
  None,
  Quit,
  Won,
  Lost,
  Tied,
  TimeExpired,
  /// <summary>
  /// First through Fourth follow TimeExpired and take values 6 to 9.
  /// </summary>
  First,
  Second,
  Third,
  Fourth
}

public enum GK_TurnBasedMatchStatus
{
  Unknown,
  Open,
  Ended,
  Matching
}

public enum GK_TurnBasedParticipantStatus
{
  Unknown,
  Invited,
  Declined,
  Matching,
  Active,
  Done
}
