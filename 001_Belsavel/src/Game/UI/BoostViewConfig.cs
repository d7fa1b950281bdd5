/*
 * Value that IBoostPurchaseView is configured with: its controller, its index, and the parent
 * boost transform.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game.UI{

public struct BoostViewConfig
{
	public BoostsViewController controller;
	public int index;
	public Transform parentBoost;
};

}// End Belsavel.Game.UI
