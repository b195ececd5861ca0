/*
 * Gives a matchable piece two behaviours keyed on kinds. With kinds 4, each OnUpdate call re-rolls
 * its color to one that forms no three-match around its square and animates the change. On
 * Destroy, kinds 1 to 3 trigger a row, column or THREE_SUDOKU elimination through LevelManager.
 */
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using LuaFramework;
using PuzzleFramework.Debugger;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using UnityEngine.UI;
namespace FruitGarden
{
	public class MatchItem : MiddleItem
	{

		public MatchItem ()
		{
		}

		public override void OnUpdate ()
		{
			base.OnUpdate ();

			if (kinds == 4) {

				int colorLimit = LevelManager.Instance.data.colorLimit;
				List<int> colors = new List<int> ();

				for (int i = 0; i < colorLimit; i++) {
					colors.Add (i);
				}

				bool found = false;
				int oldColor = color;

				// Draws colors at random without repeats. For example, with colorLimit 4 the
				// candidates are 0 to 3, and each one that still makes a match of three is removed
				// before the next draw.
				while (colors.Count > 0) {

					int a = Random.Range (0, colors.Count);
					color = colors [a];
					baseData.color = color;

					if (square.FindMatchAround (FindSeparating.NONE, 3).Count < 3) {
						//found

						found = true;

						// Fades to 0.3, swaps the sprite mid-fade through Refresh, then fades back
						// in; tweening stays true until the sequence ends.
						Sequence s = DOTween.Sequence ();

						this.tweening = true;
						s.Append (itemRender.DOFade (0.3f, 0.5f).SetEase (Ease.Linear));
						s.AppendCallback (delegate {
							Refresh ();
						});
						s.Append (itemRender.DOFade (1f, 0.8f).SetEase (Ease.Linear));
						s.AppendCallback (delegate {
							this.tweening = false;
						});
						s.Play ();
						break;

					} else {
						//not found remove color
						colors.Remove (color);
					}
				}

				// If every color made a match, the previous color is restored.
				if (found == false) {
					color = oldColor;
					baseData.color = oldColor;
				}
			}
		}

		public override void Refresh ()
		{
			itemRender.sprite = itemSprites [color];
		}

		public override bool OnInternalCrush (CrashType type, Item crushItem = null, bool es = true)
		{

			return base.OnInternalCrush (type, crushItem, es);
		}

		public override void Destroy (bool es = true)
		{
			if (destroying)
				return;
			base.Destroy (true);

			if (kinds == 0) {

			} else if (kinds == 1) {
				LevelManager.Instance.SpecialEliminate (square, EliminateType.SINGLE_HORIZONTAL, null, es);
			} else if (kinds == 2) {
				LevelManager.Instance.SpecialEliminate (square, EliminateType.SINGLE_VERTICAL, null, es);
			} else if (kinds == 3) {
				LevelManager.Instance.SpecialEliminate (square, EliminateType.THREE_SUDOKU, null, es);
			} else if (kinds == 4) {} else {
                if (this.baseData.id == 16)
                {
                    LevelManager.Instance.Add5();
                }

            }
		}

	}
}
