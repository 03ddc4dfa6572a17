/*
 * Cooldown button. Its sprite fill starts at 0 and the button starts disabled. Each Process call
 * while active adds deltaTime × 0.1, so a full charge takes about ten seconds, after which the
 * fill is clamped to 1 and the button is enabled. A click on a full button empties it again.
 */
using UnityEngine;

public class PVPTagBtn
{		
	private GameObject _gameobject;
	private UIButton _btn;
	private UISprite _btn_sprite;

	public PVPTagBtn(Transform _parent)
	{		
		_gameobject = _parent.gameObject;		
		_btn = _parent.GetComponent<UIButton>();
		_btn.isEnabled = false;

		_btn.Custom_OnClick = OnClick;
        _btn_sprite = _parent.GetComponent<UISprite>();
		_btn_sprite.fillAmount = 0.0f;
	}
	
	void OnClick(GameObject obj)
	{
		// Clicks before the fill reaches 1 are ignored.
		if (_btn_sprite.fillAmount < 1.0f)
			return;

		_btn_sprite.fillAmount = 0.0f;
	}

	public void SetActive(bool is_active)
	{
		_gameobject.SetActive(is_active);
	}

	public void Process()
	{
		if (_gameobject.activeSelf == false)
			return;

		if (_btn_sprite.fillAmount < 1.0f)
		{
			_btn_sprite.fillAmount += Time.deltaTime * 0.1f;
			_btn.isEnabled = false;
		}
		else
		{
			_btn_sprite.fillAmount = 1.0f;
			_btn.isEnabled = true;
		}
	}
}
