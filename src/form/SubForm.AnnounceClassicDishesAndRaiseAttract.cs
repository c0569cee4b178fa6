using System.Runtime.CompilerServices;
using form;
using UnityEngine;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		private void AnnounceClassicDishesAndRaiseAttract()
		{
			// Disable the menu before the script starts so the player cannot open menus during the
			// sequence.
			canMenu = false;
			// Each inner array is one script step, executed in order.
			int[][] commands = new int[][]
			{
				new int[]
				{
					2,
					1202
				},
				new int[]
				{
					4,
					TYPE_MENU_DEVELOP_FINISH
				},
				new int[]
				{
					TYPE_CLERK_INFO_FROM_ALL,
					60
				}
			};
			this.apdat_.ExecuteScript(commands, true, null, null, 0);
		}
	}
}
