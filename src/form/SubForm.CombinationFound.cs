/*
 * Applies a one-time reward for the appdata event: it records collcetok, pushes subforms, raises
 * the taste and charm of three menu entries, and advances a save counter whose thresholds set
 * flags and run scripts.
 */
using kairo;
using kairo.unity.form;
using UnityEngine;
namespace form
{
	public partial class SubForm : MyFormBase
	{
		public void CollcetOKIder(int appdata, int collcetok, int menu1, int menu2, int menu3)
		{
			float percent = 0.1f;
			// Nothing below runs when CheckAlreadyEvent reports true for appdata.
			if (!apdat_.CheckAlreadyEvent(appdata))
			{
				apdat_.ExecEvent(appdata);
                collectOK = collcetok;
				p_data.subWindow_recipeSelect_ = 0;
				this.Push(new SubForm(95));
				apdat_.ExecEvent(220);
				// Each stat gains ten percent, truncated by the int cast: taste 57 gives 5.7, so
				// it becomes 62. Values under 10 gain nothing, and a menu index passed twice is
				// raised twice.
				apdat_.menu_[menu1].menu_taste_ += (int)((float)apdat_.menu_[menu1].menu_taste_ * percent);
				apdat_.menu_[menu1].menu_charm_ += (int)((float)apdat_.menu_[menu1].menu_charm_ * percent);
				apdat_.menu_[menu2].menu_taste_ += (int)((float)apdat_.menu_[menu2].menu_taste_ * percent);
				apdat_.menu_[menu2].menu_charm_ += (int)((float)apdat_.menu_[menu2].menu_charm_ * percent);
				apdat_.menu_[menu3].menu_taste_ += (int)((float)apdat_.menu_[menu3].menu_taste_ * percent);
				apdat_.menu_[menu3].menu_charm_ += (int)((float)apdat_.menu_[menu3].menu_charm_ * percent);
				apdat_.save_.ints[56] += 1;
				// Flag 50 is set on every pass unless the counter was negative before the
				// increment.
				if (apdat_.save_.ints[56] > 0)
				{
					apdat_.save_.ints[50] = 1;
					// Scripts and the extra subform fire only at exact counts 1, 10 and 20; higher
					// counts only rewrite the flags.
					if (apdat_.save_.ints[56] == 1) 
					{
						int[] scripts = new int[] {2, 1207};
						apdat_.ExecuteScript(scripts);
						this.Push(new SubForm(98));  //China!!
					}
                    if (apdat_.save_.ints[56] > 9)
                    {
						apdat_.save_.ints[52] = 1;
						if (apdat_.save_.ints[56] == 10) 
						{
							int[] scripts = new int[] {2, 1208};
							apdat_.ExecuteScript(scripts);
							this.Push(new SubForm(98));  //China!!
						}
                        if (apdat_.save_.ints[56] > 19)
                        {
							apdat_.save_.ints[55] = 1;
							if (apdat_.save_.ints[56] == 20) 
							{
								int[] scripts = new int[] {2, 1209};
								apdat_.ExecuteScript(scripts);
								this.Push(new SubForm(98));  //China!!
							}
                        }
                    }
				}
			}
		}
	}
}
