/*
 * Keeps per-player numeric stats as a two-level map, from key to subkey to a long value, held in
 * the game-context base class's Data message. Readers return false or zero at any missing level,
 * and writers create a missing key's subdictionary on demand. Awake subscribes to game-context
 * updates and OnDestroy unsubscribes. When an update names the UserStats key, RefreshUserStats
 * runs; subclasses override it.
 */
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;

using UnityEngine;
using ProtoBuf;

namespace Belsavel.UserStat
{
  public abstract class UserStats<S> :
    GameContextModel<SharedUserStatDictionaryMessage, S>
    where S : MonoBehaviour
  {
    private const string kDefaultSubkey = "";
    private const string kuserStatsGameContextKey = "UserStats";

    protected UserStats()
      :
      base()
    {
    }

    /// <summary>
    /// Checks every level for null before lookup, so it can be called before Data is loaded.
    /// </summary>
    public bool ContainsKeyAndSubkey(string key, string subkey)
    {
      if (Data == null || Data.data == null)
      {
        return false;
      }

      if (!Data.data.ContainsKey(key))
      {
        return false;
      }

      UserStatSubkeyDictionaryMessage subkeyDictionary = Data.data[key];
      if (subkeyDictionary == null || subkeyDictionary.data == null)
      {
        return false;
      }

      return subkeyDictionary.data.ContainsKey(subkey);
    }

    /// <summary>
    /// Single-key form: the stat is stored under the empty subkey.
    /// </summary>
    public bool ContainsKey(string key)
    {
      return ContainsKeyAndSubkey(key, string.Empty);
    }

    /// <summary>
    /// Unlike the Contains check, this reads Data.data without null checks, so Data must already be
    /// loaded.
    /// </summary>
    public UserStatSubkeyDictionaryMessage SubdictionaryForKey(string key)
    {
      if (!Data.data.ContainsKey(key))
      {
        return null;
      }

      return Data.data[key];
    }

    /// <summary>
    /// Missing stats read as 0, so an absent stat and a stored zero look the same.
    /// </summary>
    public long ValueForKeyAndSubkey(string key, string subkey)
    {
      if (!ContainsKeyAndSubkey(key, subkey))
      {
        return 0;
      }

      UserStatSubkeyDictionaryMessage subDictionary = SubdictionaryForKey(key);
      return subDictionary.data[subkey];
    }

    public long ValueForKey(string key)
    {
      return ValueForKeyAndSubkey(key, string.Empty);
    }

    /// <summary>
    /// Creates the subdictionary for a new key, then overwrites or adds the subkey's value.
    /// </summary>
    public void SetValueForKeyAndSubkey(long value, string key, string subkey)
    {
      if (!Data.data.ContainsKey(key))
      {
        Data.data[key] = new UserStatSubkeyDictionaryMessage();
      }

      UserStatSubkeyDictionaryMessage subDictionary = SubdictionaryForKey(key);
      subDictionary.data[subkey] = value;
    }

    public void SetValueForKey(long value, string key)
    {
      SetValueForKeyAndSubkey(value, key, string.Empty);
    }

    /// <summary>
    /// Read-modify-write: a missing stat counts as 0, so adjusting an absent key by 5 stores 5.
    /// </summary>
    public void AdjustValueForKeyAndSubkey(long delta, string key, string subkey)
    {
      long currentValue = ValueForKeyAndSubkey(key, subkey);
      SetValueForKeyAndSubkey(currentValue + delta, key, subkey);
    }

    public void AdjustValueForKey(long delta, string key)
    {
      AdjustValueForKeyAndSubkey(delta, key, string.Empty);
    }

    private void Awake()
    {
      HandleAwake();
    }

    protected override void OnDestroy()
    {
      HandleOnDestroy();
      base.OnDestroy();
    }

    protected virtual void HandleAwake()
    {
      GameContextController.OnGameContextUpdated +=
        new GameContextController.GameContextUpdatedCallback(HandleOnGameContextUpdated);
    }

    protected virtual void HandleOnDestroy()
    {
      // A new delegate for the same instance method compares equal, so this removes the one added
      // in HandleAwake.
      GameContextController.OnGameContextUpdated -=
          new GameContextController.GameContextUpdatedCallback(HandleOnGameContextUpdated);
    }

    protected void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
    {
      // Only updates that include the UserStats key trigger a refresh.
      if (updatedKeys.ContainsKey(kuserStatsGameContextKey))
      {
        RefreshUserStats();
      }
    }

    protected virtual void RefreshUserStats()
    {
    }
  } // UserStats
} // Belsavel.UserStat namespace
