/*
 * Holds the result of a match search: the matched slots, the pair of slots to swap, the special
 * tile to create or the special whose activation removes these tiles, and per-slot affected
 * properties. Instances are reused: Reset empties one and Copy overwrites one from another.
 * Equality and hashing depend only on the swap pair, in either order, so two suggestions for the
 * same swap compare equal whatever slots they matched.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using System.Collections.Generic;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
	public class MatchedTiles : IMatchedTiles, IEquatable<MatchedTiles>
	{
        public HashSet<Puzzle.ITileSlot> TileSlots { set; get; }

		public TileSlot slot1ToSwap;
		public TileSlot slot2ToSwap;
		public SpecialTileDescriptor specialToCreate;
		public SpecialTileActivation activatingSpecial;
		public HashSet<TileSlot> adjacentMatchSlots;		
		public bool isSpecialSwap;

		public Dictionary<TileSlot, AffectedProperties> affectedProperties = new Dictionary<TileSlot, AffectedProperties>();

		public MatchedTiles ()
		{
			TileSlots = new HashSet<ITileSlot>(); //default init
			adjacentMatchSlots = new HashSet<TileSlot>();
		}

		public MatchedTiles (MatchedTiles other) : this ()
		{
			Copy(other);
		}

		/// <summary>
		/// Built once on first use; list order is the priority in SpecialTileDescriptor, with
		/// destroyer patterns first and row blaster patterns last.
		/// </summary>
		static List<MatchPattern> _matchPatterns;

		static List<MatchPattern> _MatchPatterns {
			get {
				if (_matchPatterns == null) {
					_matchPatterns = new List<MatchPattern>();
					_matchPatterns.AddRange(SpecialTileTypeDestroyer.Patterns);
					_matchPatterns.AddRange(SpecialTileCrossBlaster.Patterns);
					_matchPatterns.AddRange(SpecialTileBomb.Patterns);
					_matchPatterns.AddRange(SpecialTileColumnBlaster.Patterns);
					_matchPatterns.AddRange(SpecialTileRowBlaster.Patterns);
				}
				return _matchPatterns;
			}
		}

		public void Reset ()
		{
			TileSlots.Clear ();
			slot1ToSwap = null;
			slot2ToSwap = null;
			specialToCreate = null;
			activatingSpecial = null;
			adjacentMatchSlots.Clear ();
			affectedProperties.Clear ();
			isSpecialSwap = false;
		}

		public float RemovalDelay {
			get {
				if (activatingSpecial != null) {
					return activatingSpecial.removalDelay;
				}
				return 0f;
			}
		}

		/// <summary>
		/// Collections are copied entry by entry into this object's own sets and dictionary.
		/// specialToCreate and activatingSpecial are copied as references, so they stay shared with
		/// other.
		/// </summary>
		public void Copy (MatchedTiles other)
		{
			TileSlots.Clear();
			foreach(ITileSlot s in other.TileSlots)
			{
				this.TileSlots.Add(s);
			}
			this.slot1ToSwap = other.slot1ToSwap;
			this.slot2ToSwap = other.slot2ToSwap;
			this.specialToCreate = other.specialToCreate;
			this.activatingSpecial = other.activatingSpecial;
			this.adjacentMatchSlots.Clear ();
			foreach(TileSlot s in other.adjacentMatchSlots) {
				this.adjacentMatchSlots.Add(s);
			}
			this.affectedProperties.Clear ();
			foreach (var p in other.affectedProperties) {
				this.affectedProperties.Add(p.Key, p.Value);
			}
			this.isSpecialSwap = other.isSpecialSwap;
		}

		/// <summary>
		/// The first pattern whose CreateForMatch returns a slot decides the type and the slot for
		/// the new tile. If no pattern accepts the match, the type stays None.
		/// </summary>
		public SpecialTileDescriptor SpecialTileDescriptor (IPuzzleBoard board)
		{			
			var s = new SpecialTileDescriptor();
			s.specialTileType = SpecialTileType.None;

			// To create a special tile, there needs to be at least 4 tiles in a match
			if (TileSlots.Count <= 3) {
				return s;
			}

			foreach (var _matchPattern in _MatchPatterns) {
				var slotForNewTile = _matchPattern.CreateForMatch (this, board);
				if (slotForNewTile != null) {
					s.specialTileType = _matchPattern.type;
					s.slot = slotForNewTile;
					break;
				}
			}

			return s;
		}

		public bool HasSlotsToSwap ()
		{
			if(slot1ToSwap == null) {
				return false;
			}
			if(slot2ToSwap == null) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Compares swap pairs only, in either order; two matches with both swap slots null are
		/// equal.
		/// </summary>
		public bool Equals(MatchedTiles other) {
			if (other == null) {
				return false;
			}
			if (slot1ToSwap == other.slot1ToSwap && slot2ToSwap == other.slot2ToSwap) {
				return true;
			}
			if (slot1ToSwap == other.slot2ToSwap && slot2ToSwap == other.slot1ToSwap) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Orders the pair with CompareTo before hashing so both orders hash alike, as Equals
		/// requires. With (1,2) as the lower slot and (2,2) as the other, the steps give 1, 399,
		/// 158401 and then 62885199.
		/// </summary>
		public override int GetHashCode ()
		{
			var slotA = slot1ToSwap;
			var slotB = slot2ToSwap;

			// Any null swap slot hashes to 0.
			if (slot1ToSwap == null || slot2ToSwap == null) {
				return 0;
			}
			
			if (slot1ToSwap.CompareTo(slot2ToSwap) > 0) {
				slotA = slot2ToSwap;
				slotB = slot1ToSwap;
			}

			int hash = 0;
			hash = (hash * 397) ^ slotA.X;
			hash = (hash * 397) ^ slotA.Y;
			hash = (hash * 397) ^ slotB.X;
			hash = (hash * 397) ^ slotB.Y;
			return hash;
		}

		/// <summary>
		/// Copies the activating special's delay onto this match's own activating special. For a
		/// special activated by a blaster with an origin, it adds distance times
		/// animationDistanceDelay, so a slot 3 away adds three times that delay. Nothing changes if
		/// either special is null.
		/// </summary>
		public void SetRemovalDelay (TileSlot slot, SpecialTileActivation specialThatActivatedThis)
		{
			if (specialThatActivatedThis == null) {
				return;
			}
			if (activatingSpecial == null) {
				return;
			}
			activatingSpecial.removalDelay = specialThatActivatedThis.removalDelay;
			if (specialThatActivatedThis.origin != null && specialThatActivatedThis.ActivatedByBlaster()) {
				activatingSpecial.removalDelay += slot.Distance(specialThatActivatedThis.origin) *
					BoardAnimationBlaster.animationDistanceDelay;
			}
		}

		private static ObjectRegistry<MatchedTiles> _registry;
		/// <summary>
		/// Created on first use; its dump action resets each MatchedTiles so it holds nothing from
		/// a previous match.
		/// </summary>
		public static ObjectRegistry<MatchedTiles> Registry {
			get {
				if (_registry == null) {
					_registry = new ObjectRegistry<MatchedTiles>();
					_registry.onDumpAction = (mt) => {
						mt.Reset();
					};
				}
				return _registry;
			}
		}
	}
}
