/*
 * Shared constants for cell and column gaps, the hint cost, the five-star reward and the subworld
 * count.
 */
using UnityEngine;

public class Const {
    public const float CELL_GAP_COEF = 0.08f;
    public const float COL_GAP_COEF = 0.4f;

    public const int HINT_COST = 50;
	//五星奖励
	public const int FIVESTAR_Reward = 200;

    public const int NUM_SUBWORLD = 5;

    
}
