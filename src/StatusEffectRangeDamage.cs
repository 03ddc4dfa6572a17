/*
 * Hits once within Affect and skips base.Affect, so this class never marks the effect active and
 * Process leaves it alone.
 */
using UnityEngine;

// 범위 피해: 자기 주변(range_damage_radius)의 적에게 한 번 피해를 준다 (즉시 끝남)
public class StatusEffectRangeDamage : StatusEffectBase
{
    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.RANGE_DAMAGE; } }
    protected override float Duration { get { return 0f; } }

    public override void Affect(Transform target_tm, IStatusEffectReceiver receiver, IStatCommon stat_common, Scriptable_StatusEffect_Property_Element property)
    {
        // Table values of 0 or less fall back to radius 2.5 and ratio 1; distance is measured on x
        // only.
        float radius = property.range_damage_radius > 0f ? property.range_damage_radius : 2.5f;
        float ratio = property.range_damage_value > 0f ? property.range_damage_value : 1f;
        Hero hero = receiver as Hero;
        Hero enemy = hero != null ? hero.Enemy : MainGame.Inst.HeroMain;
        if (enemy && Mathf.Abs(enemy.transform.position.x - target_tm.position.x) <= radius)
            enemy.OnDamaged(stat_common, ratio);
        // Monsters are hit only when the receiver is a non-opponent hero.
        if (hero == null || hero.Is_Opponent)
            return;
        // Loops over a copy, so damage may change the active list during the loop.
        foreach (MonsterBase monster in MonsterManager.Inst.GetActiveMonsters().ToArray())
        {
            if (monster.IsDead() == false && Mathf.Abs(monster.TransformRef.position.x - target_tm.position.x) <= radius)
                monster.OnDamaged(stat_common, ratio);
        }
    }
}
