/*
 * Plain data types for showing a skill as stages: send, bullet flight, area hit, single hit and
 * event call. Parameter structs hold the effect, sound and timing of the send, bullet, hit and
 * hit-area stages. TargetHit collects the hit values recorded against one target.
 */
using System.Collections.Generic;
using UnityEngine;

// 单个技能造成的伤害
internal class TargetHit {
    internal struct AttrHit {
        public int nTargetID;
        public float fHit;
    }

    public int nTargetID;
    public bool bIsHit = false;
    public List<AttrHit> m_HitList = new List<AttrHit>();
};

// 技能表现阶段数据
internal class SkillStageData {
    public float fDelayTime;        // 生效后持续的码表时间
    public SkillShowStage eType;    // 生效类型
    public int nValue;              // 参数
}

// 技能表现阶段
internal enum SkillShowStage {
    Send,
    Bullet,
    HitArea,
    Hit,
    CallEvent,
}

public enum HitAreaType {
    Center,
    All,
}

// 发射
internal struct SendParam {
    public string strEffect;
    public string strSound;
}

// 子弹
internal struct BulletParam {
    public string strEffect;
    public float fSpeed;
    public int nType;
    public float fDelayTime;
}

// 命中
internal struct HitParam {
    public string strEffect;
    public string strSound;
    public float fDelayTime;
}

// 命中区域
internal struct HitAreaParam {
    public string strEffect;
    public string strSound;
    public int nType;
    public float fDelayTime;
}
