/// <summary>
/// One row of a ghost-run file, with the fields typed as DbgOnGUIScript.ConvertGhostRun parses them.
/// </summary>
public class GhostRunEntry
{
	/// <summary>
	/// There is no constructor, so a new entry holds zeros and null strings until something assigns
	/// each field.
	/// </summary>
	public int entryId;
	public float time, x, y, z, rx, ry, rz, vx, vy, vz, rpm;
	public float contactFx, contactFy, contactFz, contactRx, contactRy, contactRz, subY;
	public int anim, showWheels;
	public float wheelRotationF, wheelRotationR;
	public int numLives;
	/// <summary>
	/// Score and combo values are kept as text, so nothing here checks that they are numbers.
	/// </summary>
	public string scoreString;
	public int normalSpeed;
	public float powerupTimePercent, bulletTimePercent, turboTimePercent;
	public string comboString, trickString, comboScoreString;
	public string lastComboStringWon, lastTrickStringWon, lastComboScoreWon;
	public string lastComboStringLost, lastTrickStringLost, lastComboScoreLost;
	public int doTyreJumpF, doTyreJumpR, doTyreTouchF, doTyreTouchR, doTyreLandF, doTyreLandR;
	public int doTyreBurnF, doTyreBurnR, doTyreSkidF, doTyreSkidR, doRailGrindF, doRailGrindR;
	/// <summary>
	/// The masks are strings rather than ints, so no bit operations apply to them in this type.
	/// </summary>
	public string healthTransientMask, ticketTransientMask, starTransientMask;
	public int playerControlsMode;
	/// <summary>
	/// Button states are ints, not bools, and nothing here limits them to 0 and 1.
	/// </summary>
	public int standardPedalIsPressed, standardBrakeIsPressed, standardJumpIsPressed, standardGrindIsPressed;
	public int standardGrindIsPressedDir, standardTrickIsPressed, standardTrickIsPressedDir, standardFlipIsPressed;
	public int simplifiedBrakeIsPressed, simplifiedJumpIsPressed, simplifiedGrindIsPressed;
	public int simplifiedGrindIsPressedDir, simplifiedTrickIsPressed, simplifiedTrickIsPressedDir, simplifiedFlipIsPressed;
	public int autoBalanceOn;
	public float tiltValue;
}
