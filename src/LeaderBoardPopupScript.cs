/*
 * A popup that adds nothing to what BasePopupScript provides.
 */
using UnityEngine;

public class LeaderBoardPopupScript : BasePopupScript
{
}
