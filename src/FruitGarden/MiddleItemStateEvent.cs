/*
 * Unity event that passes a MiddleItem to its listeners.
 */
using UnityEngine;
using UnityEngine.Events;
namespace FruitGarden
{
	public class MiddleItemStateEvent : UnityEvent <MiddleItem>
	{
		public MiddleItemStateEvent ()
		{
		}
	}

}
