/*
 * Static combat settings that read 0 until assigned.
 */
using UnityEngine;

public class CombatParam  {
    public static float Gravity {
        get; set;
    }

    public static float UseSkillMaxTime {
        get; set;
    }
}
