/*
 * Moves the main camera's x to the main hero's x every frame, keeping y and z, and switches its
 * orthographic size between normal and zoom. LateUpdate runs after Update, so the camera follows
 * the hero's final position for that frame.
 */
using UnityEngine;

// 게임 카메라: HeroMain 을 x 로 따라가고 줌
public class Camera_Move : MonoBehaviour
{
    const float SIZE_NORMAL = 5f;
    const float SIZE_ZOOM = 3.5f;

    public static Camera_Move Inst { get; private set; }

    void Awake()
    {
        Inst = this;
    }

    public void SetCameraZoom(bool is_zoom, CAMERA_EFFECT camera_effect)
    {
        if (Camera.main)
            Camera.main.orthographicSize = is_zoom && camera_effect == CAMERA_EFFECT.ZOOM ? SIZE_ZOOM : SIZE_NORMAL;
    }

    void LateUpdate()
    {
        Hero hero = MainGame.Inst ? MainGame.Inst.HeroMain : null;
        if (hero && Camera.main)
        {
            Vector3 pos = Camera.main.transform.position;
            pos.x = hero.transform.position.x;
            Camera.main.transform.position = pos;
        }
    }
}
