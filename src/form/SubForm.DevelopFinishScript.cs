using System.Runtime.CompilerServices;
using form;
using UnityEngine;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		private void Need4()
		{
			// Disable the menu before the script starts so the player cannot open menus during the
			// sequence.
			canMenu = false;
			int[] array = new int[]
			{
				2,
				1202
			};
			int[] array2 = new int[]
			{
				4,
				TYPE_MENU_DEVELOP_FINISH
			};
			int[] array3 = new int[]
			{
				TYPE_CLERK_INFO_FROM_ALL,
				60
			};
			// Each inner array is one script step, executed in order.
			int[][] commands = new int[][]
			{
				array,
				array2,
				array3
			};
			this.apdat_.ExecuteScript(commands, true, null, null, 0);
		}
	}
}
