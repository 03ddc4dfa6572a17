/*
 * Places one overhead widget above a target Transform every LateUpdate, lifted by HeadUI_Offset.
 * Set must run first: it finds the "label" and "gauge" children, and every setter uses them. After
 * Recycle, every setter does nothing and the object is destroyed.
 */
using UnityEngine;

// 대상 Transform 을 따라다니는 머리 위 UI 하나 (이름, HP 게이지, 피해 숫자)
public class HeadUIObj : MonoBehaviour
{
	const float FADE_TIME = 1.5f;

	UILabel _label;
	UISprite _gauge;
	Transform _target_tm;
	HeadUI_Type _type;
	int _base_depth;
	/// <summary>
	/// -1 means no fade is running. Fadeout sets it to FADE_TIME, and LateUpdate counts it down.
	/// </summary>
	float _fade_time = -1f;
	bool _is_recycled = false;

	public float HeadUI_Offset { get; set; }

	public void Set(Transform target_tm, HeadUI_Type type)
	{
		_label = transform.Find("label").GetComponent<UILabel>();
		_gauge = transform.Find("gauge").GetComponent<UISprite>();
		_base_depth = _label.depth;
		_target_tm = target_tm;
		_type = type;
		_label.text = string.Empty;
		_gauge.fillAmount = 1f;
		LateUpdate();
	}

	public void SetLabelActive(bool active)
	{
		if (false == _is_recycled)
		{
			_label.gameObject.SetActive(active);
		}
	}

	public void SetGaugeActive(bool active)
	{
		if (false == _is_recycled)
		{
			_gauge.gameObject.SetActive(active);
		}
	}

	// HP 게이지는 라벨에 남은 비율(%)도 보인다
	public void SetFillAmount(float fill_amount)
	{
		if (false == _is_recycled)
		{
			_gauge.fillAmount = fill_amount;
			if (_type == HeadUI_Type.hp)
			{
				// CeilToInt rounds up, so a fill of 0.001 shows 1%, and the label reads 0% only at
				// exactly zero.
				_label.text = string.Format("{0}%", Mathf.CeilToInt(fill_amount * 100f));
			}
		}
	}

	public void SetAddedDepth(int depth)
	{
		if (false == _is_recycled)
		{
			_label.depth = _base_depth + depth;
			_gauge.depth = _base_depth + depth;
		}
	}

	public void SetText(string text, HeadUI_Type type)
	{
		if (false == _is_recycled)
		{
			_label.text = text;
			_label.alpha = 1f;
		}
	}

	public void SetFontSize(int size)
	{
		if (false == _is_recycled)
		{
			_label.fontSize = size;
		}
	}

	public void Fadeout()
	{
		if (false == _is_recycled)
		{
			_label.alpha = 1f;
			_fade_time = FADE_TIME;
		}
	}

	// 반납된 UI 는 다시 쓰지 않으므로 (몬스터가 늦게 부르는 호출이 남의 UI 를 건드리지 않도록) 파괴한다
	public void Recycle()
	{
		if (_is_recycled)
		{
			return;
		}
		_is_recycled = true;
		HeadUI.Inst.Remove(this);
		Destroy(gameObject);
	}

	void LateUpdate()
	{
		if (_target_tm != null)
		{
			transform.position = _target_tm.position + new Vector3(0f, HeadUI_Offset, 0f);
		}
		if (_fade_time >= 0f)
		{
			_fade_time -= Time.deltaTime;
			// Alpha is the fraction of FADE_TIME left: 0.75 s remaining gives 0.5. Once the value
			// drops below zero, alpha clamps to 0 and the countdown stops.
			_label.alpha = Mathf.Clamp01(_fade_time / FADE_TIME);
		}
	}
}
