/// <summary>
/// Enums for the iOS native bridge: picker modes, dialog results, image formats, store errors,
/// plist value kinds, purchase and music states. Picker modes start at 1, so a default 0 value
/// matches no member.
/// </summary>
public enum IOSDateTimePickerMode
{
  Time = 1,
  Date = 2,
  DateAndTime = 3,
  CountdownTimer = 4
}

public enum IOSDialogResult
{
  YES,
  NO,
  RATED,
  REMIND,
  DECLINED
}

public enum IOSGalleryLoadImageFormat
{
  PNG,
  JPEG
}

public enum IOSTransactionErrorCode
{
  SKErrorUnknown,
  SKErrorClientInvalid,
  SKErrorPaymentCancelled,
  SKErrorPaymentInvalid,
  SKErrorPaymentNotAllowed,
  SKErrorStoreProductNotAvailable,
  SKErrorPaymentNoPurchasesToRestore,
  SKErrorPaymentServiceNotInitialized,
  /// <summary>
  /// SKErrorNone comes last at value 8, so a default IOSTransactionErrorCode is SKErrorUnknown, not
  /// SKErrorNone.
  /// </summary>
  SKErrorNone
}

public enum ISD_PlistValueTypes
{
  String,
  Integer,
  Float,
  Boolean,
  Array,
  Dictionary
}

public enum ISN_Bool
{
  Yes,
  No
}

public enum ISN_ImageSource
{
  Library,
  Album,
  Camera
}

public enum ISN_InAppType
{
  Consumable,
  NonConsumable
}

public enum ISN_InterfaceIdiom
{
  Phone = 0,
  Pad = 1,
  /// <summary>
  /// Undefined is -1, outside the 0 and 1 idiom values.
  /// </summary>
  Undefined = -1
}

public enum ISN_SoomlaAction
{
  UPDATE_STATUS,
  UPDATE_STORY,
  UPLOAD_IMAGE,
  GET_CONTACTS,
  GET_FEED
}

public enum ISN_SoomlaEvent
{
  /// <summary>
  /// Starts at 1, so a default 0 value matches no member.
  /// </summary>
  STARTED = 1,
  FINISHED = 2,
  CANCELLED = 3,
  FAILED = 4
}

public enum ISN_SoomlaProvider
{
  FACEBOOK,
  FOURSQUARE,
  GOOGLE,
  LINKEDIN,
  MYSPACE,
  TWITTER,
  YAHOO,
  SALESFORCE,
  YAMMER,
  RUNKEEPER,
  INSTAGRAM,
  FLICKR
}

public enum InAppPurchaseState
{
  Purchased,
  Failed,
  Deferred,
  Restored
}

public enum MP_MusicPlaybackState
{
  Stopped,
  Playing,
  Paused,
  MPMInterrupted,
  SeekingForward,
  SeekingBackward
}

public enum MP_MusicRepeatMode
{
  Default,
  None,
  One,
  All
}

public enum MP_MusicShuffleMode
{
  Default,
  Off,
  Songs,
  Albums
}
