/*
 * Handles life-based blockers and spreading virus pieces. Internal and external crushes share one
 * rule for the listed ids: a hit lowers life, raises the item-crash event and plays a particle,
 * then either refreshes the life-indexed sprite or destroys the piece at zero. Pieces with kinds 2
 * spread into neighboring cells on OnUpdate while LevelManager's virus flag is set. Pieces with
 * kinds 3 or 4 are destroyed when a move ends on an exit.
 */
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using LuaFramework;
using PuzzleFramework.Debugger;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

namespace FruitGarden
{
	public class Obstacle : MiddleItem
	{

		public Obstacle ()
		{

		}


		public override bool OnInternalCrush (CrashType type, Item crushItem = null, bool es = true)
		{
            return OnExternalCrush(type, crushItem);
		}

		public override bool OnExternalCrush (CrashType type, Item crushItem = null)
		{
			bool hit = false;
		

			switch (baseData.id)
			{ 
				case 3:
				case 14:
				case 10:
				case 4:  
				case 18:
					// A piece already at zero life that is not yet being destroyed counts as a hit
					// and is then destroyed.
					if(!destroying&&life <= 0) {
						life = 0;
						hit = true;
					}else if(baseData.id == 18 && life >=2){
                        if(type == CrashType.STRIPE || type == CrashType.SUDOKU || type == CrashType.STRIPE_AND_STRIPE || type == CrashType.STRIPE_AND_SUDOKU || type == CrashType.SUDOKU_AND_SUDOKU || type == CrashType.HAMMER)
                        {
                            life--;
                            hit = true;
                        }
                    } else {  
                        life--;
                        hit = true;
                    }

                    if (hit)
                    {
                    
                        // For example, with id 4 and life 2, the first hit leaves 1 and shows
                        // itemSprites[0]; the second hit reaches 0 and destroys it.
                        if (life == 0)
                        {
                            if (kinds == 2)
                            {
                                // Hitting a virus clears the flag that UpdateVirus checks, so
                                // UpdateVirus returns early while the flag stays false.
                                LevelManager.Instance.SetVirusGrowFlag(false);
                            }
                            GlobalDelegate.OnItemInterCrash(this);
                            Destroy(true);
                            baseData.hp = life;
                            EffectManager.Instance.PlayParticle(baseData, this.transform.position);
                            return true;
                        }
                        else if (life > 0)
                        {
                            if (kinds == 2)
                            {
                                LevelManager.Instance.SetVirusGrowFlag(false);
                            }
                            GlobalDelegate.OnItemInterCrash(this);
                            Refresh();
                            baseData.hp = life;
                            EffectManager.Instance.PlayParticle(baseData, this.transform.position);
                            return true;
                        }
                    }
                    break;
			}
			return false;
		}

		public override void Refresh ()
		{
			// Life selects the sprite at index life - 1; a life outside the sprite range keeps the
			// current sprite.
			if (life >= 1 && life <= itemSprites.Length) {
				itemRender.sprite = itemSprites [life - 1];
			}
		}

		public override void OnUpdate ()
		{
			if (kinds == 2) {
				UpdateVirus ();
			}
		}

		public override void OnMoveFinished ()
		{
			if (kinds == 3) {
				if (LevelManager.Instance.CheckOnTheExit (this.square)) {
					Destroy (true);
				}
			} else if (kinds == 4) {
				if (LevelManager.Instance.CheckOnTheExit (this.square)) {
					Destroy (true);
				}
			}
		}

		public void UpdateVirus ()
		{
			if (!LevelManager.Instance.GetVirusGrowFlag ())
				return;
			// A virus whose flag is cleared skips this call and re-arms itself. After one virus
			// grows, every other virus with the same id has its flag cleared, so each of them
			// waits one call.
			if (!updateFlag) {
				this.updateFlag = true;
				return;
			}
			List<Item> all = LevelManager.Instance.GetAllItemByID (baseData.id, false);

			foreach (Item item in all) {
				item.updateFlag = false;
			}

			updateFlag = true;

			bool found = false;

			// Picks a random virus, then tries its neighbors in random order; a neighbor qualifies
			// if it has no cover item and its middle item has id 0. Exhausted neighbors and
			// viruses are dropped until one spawn happens or none remain.
			while (!found && all.Count > 0) {
				int k = Random.Range (0, all.Count);
				Item target = all [k];
				List<Square> list = LevelManager.Instance.GetNeighbors (target.square);

				while (list.Count > 0) {

					int m = Random.Range (0, list.Count);
					Square square = list [m];

					if (square != null) {
						
						if (square.MiddleItem != null && square.CoverItem == null && square.MiddleItem.baseData.id == 0) {
							found = true;
						}
					}

					if (found) {
						BaseItemData data = this.baseData;
						data.hp = 1;
						Item item = ItemFactory.Instance.CreateItem (data);
						// The new virus starts with its flag cleared, so it does not grow on its
						// next call.
						item.updateFlag = false;
						square.AddItem (item);
						item.PlayAnimation ("ChangeToVirus");
						AppFacade.Instance.GetManager<SoundManager> ("SoundManager").Play ("Sounds/sound_create_chocolate");
						break;
					} else {
						list.Remove (square);
					}
				}

				if (!found) {
					all.Remove (target);
				}
			}
		}
	}
}
