/// <summary>
/// Two enums: control layout options and detected gesture kinds, with NON variants.
/// </summary>
public enum GestureOption{
	TOUCH_AREAS,
	JUMP_AREA,
	VERTICAL_SWIPE,
	LEFT_TOUCH,
	RIGHT_TOUCH

};

public enum GestureType{
	NON,
	LEFT_SWIPE,
	RIGHT_SWIPE,
	UP_SWIPE,
	DOWN_SWIPE,
	TAP,
	NON_LEFT,
	NON_RIGHT
};
