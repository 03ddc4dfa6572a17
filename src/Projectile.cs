/*
 * Moves a fired projectile along x at its table speed each frame and damages each target within
 * 0.6 units at most once per flight. It hides itself once it has travelled its range or stopped
 * after a hit. A non-hero owner, or a hero that is not an opponent, hits active monsters, and a
 * hero owner also hits its Enemy. As an effect sender it applies SKILL_START to the owner on Fire
 * and HIT to each target.
 */
using System.Collections.Generic;
using UnityEngine;

// 스킬 투사체: x 방향으로 날아가며 맞은 적에게 피해와 상태 효과(HIT)를 준다
public class Projectile : MonoBehaviour, IStatusEffectSender
{
    const float HIT_RANGE = 0.6f;

    IStatCommon _owner;
    Scriptable_Projectile_Element _element;
    Scriptable_StatusEffect_Property_Element _property;
    float _dir_x;
    float _distance;
    bool _is_stop;
    List<Component> _list_hit = new List<Component>();

    public bool IsInstantStop { get; set; }
    public string Status_Effect_Id { get { return _element.status_effect_id; } }
    public IStatCommon Owner { get { return _owner; } }

    public void SetInfo(IStatCommon parent_stat_common, Scriptable_Projectile_Element element)
    {
        _owner = parent_stat_common;
        _element = element;
    }

    public void SetStatusEffectSenderProperty(Scriptable_StatusEffect_Property_Element property, OBJECT_TYPE parent_object_type)
    {
        _property = property;
    }

    // 거는 쪽은 투사체를 쏜 주인 (자기 버프 판정)
    public Transform GetTransform()
    {
        Component owner = _owner as Component;
        return owner != null ? owner.transform : transform;
    }

    public Scriptable_StatusEffect_Property_Element GetStatusEffectSenderProperty()
    {
        return _property;
    }

    public void Fire(Vector3 pos, float dir_x)
    {
        transform.position = pos;
        // Any non-negative direction, including 0, fires to the right.
        _dir_x = dir_x < 0f ? -1f : 1f;
        _distance = 0f;
        _is_stop = false;
        // Clearing the hit list and stop flag lets a pooled projectile hit the same targets again
        // on its next flight.
        _list_hit.Clear();
        gameObject.SetActive(true);
        // 스킬 시작에 거는 자기 효과 (공격력 증가, 범위 피해)
        IStatusEffectReceiver owner = _owner as IStatusEffectReceiver;
        if (owner != null)
            owner.ApplyStatusEffect(this, STATUS_EFFECT_TRIGGER.SKILL_START, 0f);
    }

    void Update()
    {
        float step = _element.speed * Time.deltaTime;
        transform.position += new Vector3(step * _dir_x, 0f, 0f);
        // Range is measured as distance travelled: speed 10 and distance 5 end the flight after
        // about 0.5 s.
        _distance += step;

        Hero hero = _owner as Hero;
        if (hero == null || hero.Is_Opponent == false)
        {
            // Loops over a copy, so the active list can change during a hit without breaking the
            // loop.
            foreach (MonsterBase monster in MonsterManager.Inst.GetActiveMonsters().ToArray())
            {
                if (monster.IsDead() == false)
                    hit(monster);
            }
        }
        if (hero != null)
            hit(hero.Enemy);

        if (_is_stop || _distance >= _element.distance)
            gameObject.SetActive(false);
    }

    void hit(Component target)
    {
        if (!target || _is_stop || _list_hit.Contains(target) || Mathf.Abs(target.transform.position.x - transform.position.x) > HIT_RANGE)
            return;
        _list_hit.Add(target);
        if (target is MonsterBase)
            ((MonsterBase)target).OnDamaged(_owner, _element.damage_rate);
        else
            ((Hero)target).OnDamaged(_owner, _element.damage_rate);
        IStatusEffectReceiver receiver = target as IStatusEffectReceiver;
        if (receiver != null)
            receiver.ApplyStatusEffect(this, STATUS_EFFECT_TRIGGER.HIT, 0f);
        // With IsInstantStop set, the first hit blocks later hits in the same frame, and Update
        // then hides the projectile.
        _is_stop = IsInstantStop;
    }
}
