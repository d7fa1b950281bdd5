/*
 * Presents an AppGateMessage as an IGate. Source id, gem cost, friend count and maturity time come
 * from a base Gate built on the inner gateMessage, while goldPerFriend is read from the outer
 * message.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Gate;
using Belsavel.Game.Gate;
using Belsavel.Puzzle;

namespace Belsavel.Game.Gate
{
public class AppGate : IGate
	{

		AppGateMessage _gateMessage;
		Belsavel.Gate.Gate _baseGate;

		public AppGate(AppGateMessage message)
		{
			_gateMessage = message;

			_baseGate = new Belsavel.Gate.Gate(_gateMessage.gateMessage);
		}

		public int sourceId
		{
			get { return _baseGate.sourceId; }
		}

		public int requiredGems
		{
			get { return _baseGate.requiredGems; }
		}

		public int requiredFriends
		{
			get { return _baseGate.requiredFriends; }
		}

		public int maturityTime
		{
			get { return _baseGate.maturityTime; }
		}

		public float goldPerFriend
		{
			get 
			{ 
				return _gateMessage.goldPerFriend; 
			}
		}

	}
}
