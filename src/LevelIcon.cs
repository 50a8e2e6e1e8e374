/*
 * Plain data for one level icon: its number, a star-count or DISABLED state, a disabled flag, and
 * a readable ToString.
 */
using UnityEngine;

public class LevelIcon {

	public int Number { 
		get;
		set; 
	}

    public enum ICON_STATE {ZERO, ONE, TWO, THREE, DISABLED  }


	public ICON_STATE State { 
		get;
		set; 
	}

	public bool Disabled { 
		get;
		set; 
	}

	public override string ToString ()
	{
        return string.Format("[LevelIcon: levelNumber={0}, numberOfStars={1}, isDisabled={2}]", Number, State, Disabled);
	}


}
