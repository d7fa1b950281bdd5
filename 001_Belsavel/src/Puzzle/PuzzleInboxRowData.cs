/*
 * Wraps either a received help request or a gift message as one inbox row. Each accessor checks
 * isRequest to decide which message it reads. ListFromRequestsAndGifts builds rows from both
 * lists, drops rows whose sender name cannot be resolved, and can sort the result newest first
 * through CompareTo. Name resolves lazily: it tries the message fields first, then the Facebook
 * friends list by fbuid, then by profile id, and caches the first non-empty result.
 */
namespace Belsavel.Puzzle
{
    using System;
    using System.Collections.Generic;
    using Belsavel.Core;
    using Belsavel.Core.GameContext;
    using Belsavel.Social;
    using Belsavel.UI;
    using UnityEngine;

    public class PuzzleInboxRowData : IComparable<PuzzleInboxRowData>
    {
        public bool isRequest;
        public bool isGateHelpRequest;
        public ReceivedRequestMessage requestMessage;
        public GiftMessage giftMessage;
        /// <summary>
        /// Cache for Name. Null or empty means unresolved, so a failed lookup is tried again on
        /// every read of Name.
        /// </summary>
        private string _name = null;

        public PuzzleInboxRowData()
        {
        }

        /// <summary>
        /// This and the sender accessors read only the message that matches isRequest, so isRequest
        /// must agree with whichever message field was set.
        /// </summary>
        public int ReceivedTime
        {
            get
            {
                if (this.isRequest)
                {
                    return this.requestMessage.receivedTime;
                }
                else
                {
                    return this.giftMessage.receivedTime;
                }
            }
        }

        public string Fbuid
        {
            get
            {
                if (this.isRequest)
                {
                    return this.requestMessage.senderFbuid;
                }
                else
                {
                    return this.giftMessage.senderFbuid;
                }
            }
        }

        public string ProfileId
        {
            get
            {
                if (this.isRequest)
                {
                    return this.requestMessage.senderProfileId;
                }
                else
                {
                    return this.giftMessage.senderProfileId;
                }
            }
        }

        /// <summary>
        /// Reverses the usual order so List.Sort puts the larger ReceivedTime first. A row at 200
        /// compared with one at 100 returns -1 and sorts ahead of it; equal times return 0.
        /// </summary>
        public int CompareTo(PuzzleInboxRowData obj)
        {
            if (this.ReceivedTime > obj.ReceivedTime)
            {
                return -1;
            }
            else if (this.ReceivedTime < obj.ReceivedTime)
            {
                return +1;
            }
            return 0;
        }

        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(this._name))
                {
                    if (this.isRequest)
                    {
                        this._name = this.requestMessage.senderName;
                    }
                    else
                    {
                        // For gifts, the Facebook name is preferred and the plain sender name is
                        // the fallback.
                        this._name = this.giftMessage.senderFBName;
                        if (string.IsNullOrEmpty(this._name))
                        {
                            this._name = this.giftMessage.senderName;
                        }
                    }
                    // The friend-list fallbacks run for both row kinds whenever the message fields
                    // gave no name.
                    if (string.IsNullOrEmpty(this._name))
                    {
                        var ffpgome = FacebookFriendsPlayingGame.Instance.FriendForFbuid(this.Fbuid);
                        if (ffpgome != null)
                        {
                            this._name = ffpgome.fbName;
                        }
                    }
                    if (string.IsNullOrEmpty(this._name))
                    {
                        var ffpgome = FacebookFriendsPlayingGame.Instance.FriendForProfileId(this.ProfileId);
                        if (ffpgome != null)
                        {
                            this._name = ffpgome.fbName;
                        }

                    }
                }
                return this._name;
            }
        }

        /// <summary>
        /// Predicate that marks which requests are gate-help requests; when none is passed, no
        /// request is marked.
        /// </summary>
        public delegate bool IsGateHelp(ReceivedRequestMessage request);
        public static List<PuzzleInboxRowData> ListFromRequestsAndGifts(List<ReceivedRequestMessage> requests, List<GiftMessage> gifts, bool sort, IsGateHelp isGateHelpRequest = null)
        {
            var result = new List<PuzzleInboxRowData>();
            foreach (var request in requests)
            {
                var row = new PuzzleInboxRowData();
                row.isRequest = true;
                row.requestMessage = request;
                row.isGateHelpRequest = (isGateHelpRequest != null && isGateHelpRequest(request));
                // Reading Name here resolves and caches it. A row with no resolvable sender is
                // skipped without notice.
                if (string.IsNullOrEmpty(row.Name))
                {
                    continue;
                }
                result.Add(row);
            }
            foreach (var gift in gifts)
            {
                var row = new PuzzleInboxRowData();
                row.isRequest = false;
                row.giftMessage = gift;
                if (string.IsNullOrEmpty(row.Name))
                {
                    continue;
                }
                result.Add(row);
            }
            // Without sort, requests come first in their input order, followed by gifts in their
            // input order.
            if (sort)
                result.Sort();
            return result;
        }
    }
}
