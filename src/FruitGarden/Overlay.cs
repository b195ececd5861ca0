/*
 * Cover piece whose sprite is chosen by remaining life, itemSprites[life - 1].
 */
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using LuaFramework;
using PuzzleFramework.Debugger;
using UnityEngine;
using PathologicalGames;
namespace FruitGarden
{
	public class Overlay : CoverItem
	{
		public Overlay ()
		{
		}

		public override void Refresh ()
		{
			itemRender.sprite = itemSprites [life - 1];
		}

	}

}
