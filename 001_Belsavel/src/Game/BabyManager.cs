/*
 * Keeps each player's baby state in two stores: OwnedBabies holds acquired babies and
 * UnlockedBabies holds unlocked ones. Every lookup goes through UserBabyForBabyId, which checks
 * the owned store first. Each record carries acquired and unlocked flags plus a dialogSeenFlag
 * bitmask, and a baby counts as new while one of its state flags is set but the matching seen bit
 * is not. Unlocking and acquiring update the stores, record the id in the public cached sets and
 * mark the new-baby cache dirty, so AllNewBabyIds rebuilds it on its next call. Marking the dialog
 * seen removes those ids again, and acquiring also counts the world's acquired babies and
 * broadcasts a CollectBabiesEvent.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Game
{
    /// <summary>
    /// Reached through Instance, so every caller shares the same sets and cache below.
    /// </summary>
    public class BabyManager
    {
        private static BabyManager _instance;
        /// <summary>
        /// Ids acquired since their dialog was last marked seen; AcquireBabyWithBabyId adds them
        /// and UpdateUserBabyDialogSeenFlag removes them.
        /// </summary>
        public HashSet<int> cachedAcquiredBabies = new HashSet<int>();
        /// <summary>
        /// Ids unlocked since their dialog was last marked seen; UnlockBabyWithBabyId adds them and
        /// UpdateUserBabyDialogSeenFlag removes them.
        /// </summary>
        public HashSet<int> cachedUnlockedBabies = new HashSet<int>();
        /// <summary>
        /// Filled by AcquireBabyWithBabyId; nothing in this class ever removes an id from it.
        /// </summary>
        public HashSet<int> newlyAcquiredBabiesOnMap = new HashSet<int>();

        /// <summary>
        /// Starts true so the first AllNewBabyIds call builds the set; every method that changes
        /// acquired, unlocked or seen state sets it back to true.
        /// </summary>
        private bool _cachedNewBabiesDirty = true;
        private HashSet<int> _cachedNewBabies = new HashSet<int>();

        /// <summary>
        /// No and Yes equal 0 and 1, so BabyMessagePassesFilter compares them directly with the
        /// computed 0/1 state; Unspecified skips that test.
        /// </summary>
        public enum BabyFilter
        {
            BabyFilterNo = 0,
            BabyFilterYes = 1,
            BabyFilterUnspecified = 2,
        }

        public static BabyManager Instance
        {
            get
            {
                // The instance is created on first access, not at startup.
                if (_instance == null)
                {
                    _instance = new BabyManager();
                }

                return _instance;
            }
        }


        // Lookup the user baby for a particular baby based on its baby ID.
        public UserBabyMessage UserBabyForBabyId(int babyId)
        {
            // The owned store is checked first, so a baby with a record in both stores resolves to
            // its owned record.
            UserBabyMessage userBaby = OwnedBabies.Instance.UserBabyForBabyId(babyId);
            if (userBaby != null)
            {
                return userBaby;
            }

            userBaby = UnlockedBabies.Instance.UserBabyForBabyId(babyId);
            if (userBaby != null)
            {
                return userBaby;
            }

            // Null means neither store has a record, which the callers below treat as neither
            // acquired nor unlocked.
            return null;
        }

        // Look up the user babies for all babies in the given world.
        public IEnumerable<UserBabyMessage> UserBabiesForWorld(int worldId)
        {
            IEnumerable<UserBabyMessage> acquiredBabies = OwnedBabies.Instance.AllBabies;
            IEnumerable<UserBabyMessage> unlockedBabies = UnlockedBabies.Instance.AllBabies;

            // World membership comes from the meta data only; user records whose id is not in this
            // set are skipped by both loops.
            List<MetaBabyMessage> metaBabies = Babies.Instance.BabiesForWorld(worldId);
            HashSet<int> babyIdsInWorld = new HashSet<int>();
            if (metaBabies != null)
            {
                for (int ii = 0; ii < metaBabies.Count; ++ii)
                {
                    babyIdsInWorld.Add(metaBabies[ii].id);
                }
            }

            // Keyed by baby id, so each baby of the world appears at most once in the result.
            Dictionary<int, UserBabyMessage> userBabies = new Dictionary<int, UserBabyMessage>();
            if (acquiredBabies != null)
            {
                foreach (UserBabyMessage userBaby in acquiredBabies)
                {
                    if (!babyIdsInWorld.Contains(userBaby.babyId))
                    {
                        continue;
                    }
                    userBabies.Update(userBaby.babyId, userBaby);
                }
            }

            if (unlockedBabies != null)
            {
                foreach (UserBabyMessage userBaby in unlockedBabies)
                {
                    if (!babyIdsInWorld.Contains(userBaby.babyId))
                    {
                        continue;
                    }
                    userBabies.Update(userBaby.babyId, userBaby);
                }
            }

            // Add in any other babies that we didn't find
            foreach (int babyId in babyIdsInWorld)
            {
                if (userBabies.ContainsKey(babyId))
                {
                    continue;
                }

                // The placeholder is not added to either store, so it exists only in the returned
                // sequence; for example, world ids 3, 4 and 5 with 3 owned and 5 unlocked yield
                // the stored records for 3 and 5 plus a new one for 4.
                userBabies.Add(babyId, new UserBabyMessage(babyId));
            }

            // The order is the dictionary's value order, not the meta order of the world.
            return userBabies.Values;
        }

        // Return if the baby with the specified ID has been acquired.
        public bool IsBabyAcquired(int babyId)
        {
            // An unknown id resolves to null, which the overload turns into false.
            return IsBabyAcquired(UserBabyForBabyId(babyId));
        }

        // Return if the specified user baby is acquired.
        public bool IsBabyAcquired(UserBabyMessage userBaby)
        {
            if (userBaby == null)
            {
                return false;
            }
            return userBaby.acquired;
        }

        // Return if the baby with the specified ID has been unlocked.
        public bool IsBabyUnlocked(int babyId)
        {
            return IsBabyUnlocked(UserBabyForBabyId(babyId));
        }

        // Return if the specified user baby is unlocked.
        public bool IsBabyUnlocked(UserBabyMessage userBaby)
        {
            if (userBaby == null)
            {
                return false;
            }
            return userBaby.unlocked;
        }

        // Return if the baby with the specified ID hasn't been unlocked/acquired by the user and thus is "new."
        public bool IsBabyNew(int babyId)
        {
            return IsBabyNew(UserBabyForBabyId(babyId));
        }

        // Return if the baby with the specified userBaby hasn't been unlocked/acquired by the user and thus is "new."
        public bool IsBabyNew(UserBabyMessage userBaby)
        {
            if (userBaby == null)
            {
                return false;
            }

            // Bit 0x1 records that the acquired dialog was seen. For example, a baby that is
            // acquired and unlocked with flag 1 passes this check but is still new by the unlocked
            // check below, because 1 & 2 is 0.
            if (IsBabyAcquired(userBaby) && (userBaby.dialogSeenFlag & 0x1) == 0)
            {
                return true;
            }

            if (IsBabyUnlocked(userBaby) && (userBaby.dialogSeenFlag & 0x2) == 0)
            {
                return true;
            }

            return false;
        }

        // Update the user baby whose baby ID was given.
        public void UpdateUserBabyDialogSeenFlag(int babyId)
        {
            UpdateUserBabyDialogSeenFlag(UserBabyForBabyId(babyId));
        }

        // Update the user baby to track its seen state
        public void UpdateUserBabyDialogSeenFlag(UserBabyMessage userBaby)
        {
            if (userBaby == null)
            {
                return;
            }

            // Only the bits for the states the baby has now are set. A baby seen while unlocked
            // (flag 2) and acquired later is new again until this sets bit 0x1.
            if (userBaby.acquired)
            {
                userBaby.dialogSeenFlag |= 0x1;
            }

            if (userBaby.unlocked)
            {
                userBaby.dialogSeenFlag |= 0x2;
            }

            // Clear the cached newly unlocked/acquired state of this baby
            if (cachedUnlockedBabies.Contains(userBaby.babyId))
            {
                cachedUnlockedBabies.Remove(userBaby.babyId);
            }

            if (cachedAcquiredBabies.Contains(userBaby.babyId))
            {
                cachedAcquiredBabies.Remove(userBaby.babyId);
            }

            // The cached id sets are edited directly above, but the derived new-baby set must be
            // rebuilt.
            _cachedNewBabiesDirty = true;
        }


        // Return the aggregated baby IDs of all "new" babies in owned and unlocked babies.
        public HashSet<int> AllNewBabyIds()
        {
            // While the cache is clean the same set instance is returned, so a caller that
            // modifies it changes the cache.
            if (_cachedNewBabiesDirty)
            {
                // A fresh set is built instead of clearing the old one, so sets handed out earlier
                // keep their contents.
                _cachedNewBabies = new HashSet<int>();

                IEnumerable<UserBabyMessage> acquiredBabies = OwnedBabies.Instance.AllBabies;
                if (acquiredBabies != null)
                {
                    foreach (UserBabyMessage userBaby in acquiredBabies)
                    {
                        if (IsBabyNew(userBaby))
                        {
                            _cachedNewBabies.Add(userBaby.babyId);
                        }
                    }
                }

                IEnumerable<UserBabyMessage> unlockedBabies = UnlockedBabies.Instance.AllBabies;
                if (unlockedBabies != null)
                {
                    foreach (UserBabyMessage userBaby in unlockedBabies)
                    {
                        if (IsBabyNew(userBaby))
                        {
                            _cachedNewBabies.Add(userBaby.babyId);
                        }
                    }
                }
            }

            return _cachedNewBabies;
        }

        // Return a list of user babies filtered down with the given predicates.
        public List<UserBabyMessage> FilterUserBabiesForUserBabies(IEnumerable<UserBabyMessage> userBabies, BabyFilter isAcquired,
                                                                   BabyFilter isUnlocked, BabyFilter isRare, BabyFilter isNew)
        {
            List<UserBabyMessage> list = new List<UserBabyMessage>();
            // The input must not be null, because foreach over null throws a
            // NullReferenceException.
            foreach (UserBabyMessage userBaby in userBabies)
            {
                if (!BabyMessagePassesFilter(userBaby, isAcquired, isUnlocked, isRare, isNew))
                {
                    continue;
                }

                list.Add(userBaby);
            }
            return list;
        }

        // Convert a list of user babies filtered down to a list of meta babies.
        public List<MetaBabyMessage> FilterUserBabiesForMetaBabies(IEnumerable<UserBabyMessage> userBabies, BabyFilter isAcquired,
                                                                   BabyFilter isUnlocked, BabyFilter isRare, BabyFilter isNew)
        {
            List<MetaBabyMessage> list = new List<MetaBabyMessage>();
            foreach (UserBabyMessage userBaby in userBabies)
            {
                if (!BabyMessagePassesFilter(userBaby, isAcquired, isUnlocked, isRare, isNew))
                {
                    continue;
                }

                // Each passing record maps to its meta entry from Babies, in input order.
                list.Add(Babies.Instance.BabyForBabyId(userBaby.babyId));
            }
            return list;
        }

        // Do all the filtering necessary to determine whether the given user baby should appear.
        private bool BabyMessagePassesFilter(UserBabyMessage userBaby, BabyFilter isAcquired,
                                             BabyFilter isUnlocked, BabyFilter isRare, BabyFilter isNew)
        {
            // The tests run in the order acquired, unlocked, rare, new, and the first mismatch
            // rejects the baby.
            int isAcquiredInt = (IsBabyAcquired(userBaby) ? 1 : 0);
            if (isAcquired != BabyFilter.BabyFilterUnspecified && (int) isAcquired != isAcquiredInt)
            {
                return false;
            }

            // The meta entry is needed for both the unlocked and rare tests.
            MetaBabyMessage metaBaby = Babies.Instance.BabyForBabyId(userBaby.babyId);
            // A baby that is not locked in its meta data counts as unlocked. For example, locked
            // false with the user unlocked flag false still gives 1, so Yes includes babies that
            // never needed unlocking.
            int isUnlockedInt = (!metaBaby.locked || IsBabyUnlocked(userBaby)) ? 1 : 0;
            if (isUnlocked != BabyFilter.BabyFilterUnspecified && (int) isUnlocked != isUnlockedInt)
            {
                return false;
            }

            int isRareInt = (metaBaby.rare ? 1 : 0);
            if (isRare != BabyFilter.BabyFilterUnspecified && (int) isRare != isRareInt)
            {
                return false;
            }

            // Newness comes from the seen bits checked in IsBabyNew, not from the cached sets.
            int isNewInt = (IsBabyNew(userBaby) ? 1 : 0);
            if (isNew != BabyFilter.BabyFilterUnspecified && (int) isNew != isNewInt)
            {
                return false;
            }

            return true;
        }

        // Pick a random baby based on the given random number. Requires that the input babies are meta babies, and not user babies.
        public MetaBabyMessage SelectRandomBabyFromBabies(IEnumerable<MetaBabyMessage> babies, int randInt)
        {
            if (babies == null)
            {
                return null;
            }

            // The babies are enumerated twice, so the sequence must yield the same items in the
            // same order both times.
            int totalWeight = TotalWeightForBabies(babies);
            if (totalWeight == 0)
            {
                return null;
            }

            // For example, weights 2, 5 and 3 give a total of 10 and randInt 17 gives 7. The
            // running sums are 2, 7 and 10, and 7 is first below 10, so the third baby is
            // returned.
            int selectedWeight = randInt % totalWeight;
            int currentWeight = 0;
            foreach (MetaBabyMessage metaBaby in babies)
            {
                currentWeight += metaBaby.weight;
                if (selectedWeight < currentWeight)
                {
                    return metaBaby;
                }
            }

            return null;
        }

        // Return the total weight for a list of meta babies.
        private int TotalWeightForBabies(IEnumerable<MetaBabyMessage> babies)
        {
            int totalWeight = 0;
            foreach (MetaBabyMessage baby in babies)
            {
                totalWeight += baby.weight;
            }
            return totalWeight;
        }

        // Return if a baby with the specified baby ID can be acquired by the user.
        public bool CanAcquireBabyWithBabyId(int babyId)
        {
            // Special case: The gopher baby cannot be acquired.
            if (babyId == RecipeManager.GOPHER_BABY_ID)
            {
                return false;
            }

            UserBabyMessage userBaby = UserBabyForBabyId(babyId);
            // A missing record counts as neither acquired nor unlocked.
            bool isAcquired = userBaby != null && userBaby.acquired;
            bool isUnlocked = userBaby != null && userBaby.unlocked;

            MetaBabyMessage metaBaby = Babies.Instance.BabyForBabyId(babyId);
            // Without meta data the acquired and lock tests are skipped and the id is accepted.
            if (metaBaby != null)
            {
                // An acquired baby cannot be acquired again, and a locked baby must be unlocked
                // first.
                if (isAcquired || (metaBaby.locked && !isUnlocked))
                {
                    return false;
                }
            }
            return true;
        }

        // Unlock the baby with the given baby ID, and return true if that baby was newly unlocked, false otherwise.
        public bool UnlockBabyWithBabyId(int babyId)
        {
            // Only the unlocked flag is checked, so an acquired but never unlocked baby can still
            // be unlocked.
            if (IsBabyUnlocked(babyId))
            {
                return false;
            }

            // The record may come from either store, and it is added to UnlockedBabies whichever
            // store it came from.
            UserBabyMessage userBaby = UserBabyForBabyId(babyId);
            if (userBaby == null)
            {
                UserBabyMessage newUserBaby = new UserBabyMessage();
                newUserBaby.babyId = babyId;
                newUserBaby.unlocked = true;
                UnlockedBabies.Instance.AddBaby(newUserBaby);
            }
            else
            {
                userBaby.unlocked = true;
                UnlockedBabies.Instance.AddBaby(userBaby);
            }

            // This baby came from unlock, so add it to the unlocked set
            cachedUnlockedBabies.Add(babyId);

            _cachedNewBabiesDirty = true;

            return true;
        }

        // Acquire the baby with the given baby ID, and return true if that baby was newly acquired, false otherwise.
        public bool AcquireBabyWithBabyId(int babyId)
        {
            // The id is rejected if it is already acquired, locked and not unlocked, or the
            // special-case id.
            if (!CanAcquireBabyWithBabyId(babyId))
            {
                return false;
            }

            // An existing unlocked record is reused, so its dialogSeenFlag bits carry over to the
            // owned record.
            UserBabyMessage userBaby = UserBabyForBabyId(babyId);
            if (userBaby == null)
            {
                UserBabyMessage newUserBaby = new UserBabyMessage();
                newUserBaby.babyId = babyId;
                newUserBaby.acquired = true;
                OwnedBabies.Instance.AddBaby(newUserBaby);
            }
            else
            {
                userBaby.acquired = true;
                OwnedBabies.Instance.AddBaby(userBaby);
            }

            // Remove the baby from UnlockedBabies, since acquisition subsumes unlocked
            if (UnlockedBabies.Instance.UserBabyForBabyId(babyId) != null)
            {
                UnlockedBabies.Instance.RemoveUnlockedBaby(babyId);
            }

            // Add this to the collections of newly acquired babies
            cachedAcquiredBabies.Add(babyId);
            newlyAcquiredBabiesOnMap.Add(babyId);

            // The baby's new state changes, so AllNewBabyIds must rebuild.
            _cachedNewBabiesDirty = true;

            MetaBabyMessage metaBaby = Babies.Instance.BabyForBabyId(babyId);
            if (metaBaby == null)
            {
                return true;
            }
            // The world used for the count comes from the acquired baby's meta entry.
            int worldId = metaBaby.worldId;
            
            // The acquired flag was set above, so the count includes this baby; a world with 3 of
            // 10 acquired before this call reports 4.
            int collectedBabies = 0;
            foreach (UserBabyMessage babyInWorld in UserBabiesForWorld(worldId))
            {
                if (babyInWorld.acquired)
                {
                    collectedBabies++;
                }
            }

            // The event carries the world id as a string and the world's current acquired count.
            CollectBabiesEvent macroEvent = new CollectBabiesEvent(worldId.ToString(), collectedBabies);
            EventManager.BroadcastEvent(macroEvent);

            return true;
        }
    }
}
