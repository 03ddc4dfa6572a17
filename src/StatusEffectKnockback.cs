/*
 * Slides the target along x for the effect's duration, away from a hero: the Enemy of a hero
 * target, otherwise the main hero.
 */
using UnityEngine;

// 넉백: knock_back_time 동안 상대 영웅 반대쪽으로 밀려난다
public class StatusEffectKnockback : StatusEffectBase
{
    const float DISTANCE = 2f;
    float _dir_x;

    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.KNOCK_BACK; } }
    protected override float Duration { get { return _property.knock_back_time > 0f ? _property.knock_back_time : 0.3f; } }

    public override void Affect(Transform target_tm, IStatusEffectReceiver receiver, IStatCommon stat_common, Scriptable_StatusEffect_Property_Element property)
    {
        base.Affect(target_tm, receiver, stat_common, property);
        Hero hero = receiver is Hero ? ((Hero)receiver).Enemy : MainGame.Inst.HeroMain;
        // A hero to the right pushes toward -x; with no hero the push goes toward +x.
        _dir_x = hero && hero.transform.position.x > target_tm.position.x ? -1f : 1f;
    }

    protected override void DoProcess()
    {
        // The speed is DISTANCE/Duration per second, so a 0.5 s duration gives 4 units/s.
        _target_tm.position += new Vector3(_dir_x * DISTANCE / Duration * Time.deltaTime, 0f, 0f);
    }
}
