/*
 * Tracks the hit combo and shows it as numbered popups under combo_back. Each ActiveComboUI call
 * resets the count after a gap of more than 2 seconds and raises the damage bonus at combo 10, 20,
 * 30, 40 and 50. It then queues a popup, either reused from a pool or cloned from the hidden
 * combo_count template. Update releases one queued popup every 0.1 seconds with a fading
 * TweenAlpha and makes popups whose Combo_Player has ended reusable again. It also shows the
 * Remain label once no popup is playing. The static count, best count and attack ratio are shared
 * with other screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Menu_Game_NumericCombo : MonoBehaviour
{
    public GameObject comboUI_Back;

    GameObject comboOrigin;
    GameObject Remain;
    GameObject ComboAttack;
    UILabel lb_combo_attack;
    float pop_time;
    float prevTime;
    float cycle_time = 0.1f;
    public static int combo_count;
    public static int max_combo_count;

    /// <summary>
    /// Damage multiplier for the current combo tier; 1 means no bonus.
    /// </summary>
    public static float combo_attack_ratio = 0f;

    Queue<GameObject> combo_queue = new Queue<GameObject>();
    /// <summary>
    /// Every popup that has been shown at least once; an entry is reusable when its Combo_Player
    /// has ended and its TweenAlpha has been removed.
    /// </summary>
    List<GameObject> recycle_pool = new List<GameObject>();

    public void Start()
    {
        pop_time = Time.time;
        comboOrigin = GameObject.Find("UI Root_Layer3/combo_back/combo_count");
        comboOrigin.SetActive(false);

        Remain = GameObject.Find("UI Root_Layer3/combo_back/Remain");
        Remain.SetActive(false);

        ComboAttack = GameObject.Find("UI Root_Layer3/combo_back/combo_attack");
        ComboAttack.SetActive(false);
        lb_combo_attack = GameObject.Find("UI Root_Layer3/combo_back/combo_attack/Label").GetComponent<UILabel>();

        combo_attack_ratio = 1f;
    }

    public void ShowComboAttack()
    {
        // The ratio changes only at these exact counts, so between tiers it keeps the last value:
        // at 25 it is still 1.03 from combo 20.
        if (combo_count == 10 ||
            combo_count == 20 ||
            combo_count == 30 ||
            combo_count == 40 ||
            combo_count == 50)
        {
            ComboAttack.SetActive(true);

            switch (combo_count)
            {
                case 10:
                    lb_combo_attack.text = "1%";
                    combo_attack_ratio = 1.01f;
                    break;

                case 20:
                    lb_combo_attack.text = "3%";
                    combo_attack_ratio = 1.03f;
                    break;

                case 30:
                    lb_combo_attack.text = "5%";
                    combo_attack_ratio = 1.05f;
                    break;

                case 40:
                    lb_combo_attack.text = "7%";
                    combo_attack_ratio = 1.07f;
                    break;

                case 50:
                    lb_combo_attack.text = "10%";
                    combo_attack_ratio = 1.1f;
                    break;
            }
        }
    }

    public void ActiveComboUI()
    {
        // A gap of more than 2 seconds since the previous call ends the combo: the best count is
        // updated, the count restarts, and every pooled popup is marked ended.
        if (prevTime + 2f < Time.time)
        {
            if (max_combo_count < combo_count)
            {
                max_combo_count = combo_count;
            }
            combo_count = 0;
            for (int i = 0; i < recycle_pool.Count; i++)
            {
                if (recycle_pool[i].transform.Find("number").gameObject.GetComponent<TweenAlpha>() != null)
                {
                    GameObject.Destroy(recycle_pool[i].transform.Find("number").gameObject.GetComponent<TweenAlpha>());
                }
                recycle_pool[i].transform.Find("number").gameObject.GetComponent<Combo_Player>().end = true;
            }
        }
        // The count is raised after any reset, so the first hit of a new combo is 1 and turns the
        // combo background back on.
        ++combo_count;

        if (combo_count == 1)
        {
            comboUI_Back.SetActive(true);
        }

        ShowComboAttack();

        prevTime = Time.time;

        GameObject go = null;

        if (recycle_pool.Count > 0)
        {
            bool is_recycled = false;
            // Take the first pooled popup that has ended and lost its tween; if none qualifies, a
            // new clone is made.
            for (int i = 0; i < recycle_pool.Count; i++)
            {
                go = recycle_pool[i];
                if (go.transform.Find("number").gameObject.GetComponent<Combo_Player>().end == true
                    && go.transform.Find("number").gameObject.GetComponent<TweenAlpha>() == null)
                {
                    is_recycled = true;
                    go.transform.Find("number").gameObject.GetComponent<Combo_Player>().end = false;
                    break;
                }
            }

            if (is_recycled == false)
            {
                go = GameObject.Instantiate(comboOrigin);
            }
        }
        else
        {
            go = GameObject.Instantiate(comboOrigin);
        }

        go.name = string.Format("combo_object_{0}", combo_count);
        go.transform.parent = comboOrigin.transform.parent;
        go.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        go.transform.localPosition = new Vector3(-153f, -2f, 0f);
        go.transform.Find("number").gameObject.GetComponent<UILabel>().text = string.Format("{0}", combo_count);
        combo_queue.Enqueue(go);
    }

    public void Update()
    {
        // After more than 2 idle seconds the bonus ends, though combo_count itself is only reset
        // by the next ActiveComboUI call.
        if (prevTime + 2f < Time.time)
        {
            comboUI_Back.SetActive(false);
            ComboAttack.SetActive(false);
            combo_attack_ratio = 1f;
        }

        // At most one popup leaves the queue per 0.1 seconds, so fast hits are shown one after
        // another rather than together.
        if (pop_time + cycle_time < Time.time)
        {
            if (combo_queue.Count > 0)
            {
                GameObject go = combo_queue.Dequeue();

                if (go.transform.Find("number").gameObject.GetComponent<TweenAlpha>() == null)
                {
                    go.transform.Find("number").gameObject.AddComponent<TweenAlpha>();
                }
                if (go.transform.Find("number").gameObject.GetComponent<Combo_Player>() == null)
                {
                    go.transform.Find("number").gameObject.AddComponent<Combo_Player>();
                }

                TweenAlpha ta1 = go.transform.Find("number").gameObject.GetComponent<TweenAlpha>();
                ta1.from = 1.0f;
                ta1.to = 0.0f;
                ta1.duration = 0.35f;

                go.SetActive(true);

                pop_time = Time.time;
                if (recycle_pool.Contains(go) == false)
                {
                    recycle_pool.Add(go);
                }
            }
        }

        bool is_combo_playing = false;

        for (int i = 0; i < recycle_pool.Count; i++)
        {
            // Removing the tween from ended popups is what lets them pass the reuse check in
            // ActiveComboUI.
            if (recycle_pool[i].transform.Find("number").gameObject.GetComponent<Combo_Player>().end)
            {
                if (recycle_pool[i].transform.Find("number").gameObject.GetComponent<TweenAlpha>() != null)
                {
                    GameObject.Destroy(recycle_pool[i].transform.Find("number").gameObject.GetComponent<TweenAlpha>());
                }
            }
            else
            {
                is_combo_playing = true;
            }
        }

        if (Remain != null)
        {
            // When no popup is still playing, Remain shows the last count, which stays until the
            // next hit resets or extends it.
            if (is_combo_playing == false)
            {
                Remain.SetActive(true);
                Remain.GetComponent<UILabel>().text = combo_count.ToString();
            }
            else
            {
                Remain.SetActive(false);
            }
        }
    }
}
