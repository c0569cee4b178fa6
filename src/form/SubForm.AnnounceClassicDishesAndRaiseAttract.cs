using System.Runtime.CompilerServices;
using form;
using UnityEngine;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		private void AnnounceClassicDishesAndRaiseAttract()
		{
			// The flag is raised when a classic dish is first set on the menu; it is lowered here so
			// the script runs once.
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
