/*
 * Holds one map cell's grid position, its isometric draw position worked out when the chip is
 * built, a vector stack and the chip model shown there. The model is picked by id from one of two
 * shared AppData tables.
 */
namespace game
{

    using main;
    using data;
    using java.util;

    using game = game;
    using data = data;
    using java = java;
    using main = main;
    using kairo = kairo;

public class MapChip
{
	public static int[][] RUMPPOS_OS10 = new int[][]{new int[]{23, -58}, new int[]{39, -51}};
	public static int[][] RUMPPOS_OS15 = new int[][]{new int[]{37, -61}, new int[]{53, -54}};
	public static int[][] RUMPPOS_OS12 = new int[][]{new int[]{8, -44}, new int[]{53, -54}};

		  /// <summary>
		  /// The shared AppData instance is fetched by the first Init call and reused by every
		  /// later chip.
		  /// </summary>
		  private static AppData apdat_;
		  public ChipModel model_;
		  private int frame_;
		  public Vector underStack_;

		  public int xi_, yi_;
		  public int drawX_, drawY_;
		  public int mood_;
		  
		  public int parentXi_, parentYi_;
		  
		  public MapChip()
		  {
		    Init(0,0);
		  }
		  public MapChip(int xi, int yi)
		  {
		    Init(xi,yi);
		  }
		  private void Init(int xi, int yi)
		  {
		    if(apdat_ == null)
		    {
		      apdat_ = AppData.GetInstance();
		    }
			
		    xi_ = xi;
		    yi_ = yi;
			// A value of -1 in both marks that no parent cell has been set.
			parentXi_ = parentYi_ = -1;
		    // The draw coordinates are worked out only here, so changing xi_ or yi_ later leaves
		    // them unchanged.
		    drawX_ = apdat_.GetIsometricX(xi, yi);
			drawY_ = apdat_.GetIsometricY(xi, yi);
		    
		    underStack_ = new Vector();
		  }
		  
		   public ChipModel GetModel()
		   {
		  	return model_;
		   }
		   
		   public int GetModelId()
		   {
		  	return GetModelId(true);
		   }
		   public int GetModelId(bool building)
		   {
		  	ChipModel m = GetModel();
		  	if(m == null)
		  	{
		  		return -1;
		  	}
		  	return m.id_;
		   }
		   public void SetModelId(int id)
		   {
		  	SetModelId(id,frame_);
		   }
		   public void SetModelId(int id, int frame)
		   {
		  	ChipModel m;
		  	// An id below 100 indexes changeChipModels_ directly. A larger id indexes
		  	// commonChipModels_ by id % 100, so 105 and 205 both select common entry 5. An id of
		  	// -1 clears the model.
		  	if (id == -1)
		  	{
		  		m = null;
		  	} 
		  	else if (id < 100)
		  	{
		  		m = apdat_.changeChipModels_[id];
		  	} 
		  	else
		  	{
		  		m = apdat_.commonChipModels_[id % 100];
		  	}

		  	// Nothing is assigned when both the model and the frame are unchanged.
		  	if (m == model_ && frame == frame_)
		  	{
		  		return;
		  	}
		  	
		  	model_ = m;
		  	frame_ = frame;
		   }
}

}
