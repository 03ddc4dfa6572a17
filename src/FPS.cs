/*
 * Averages frame counts over windows of at least half a second of unscaled time, so time-scale
 * changes do not distort the result. Process must be called once per frame, and GetFps returns 0
 * until the first window closes.
 */
using UnityEngine;

// 초당 프레임 수 (0.5초마다 갱신)
public struct FPS
{
    const float UPDATE_INTERVAL = 0.5f;

    int _frame_count;
    float _elapsed;
    float _fps;

    public void Init()
    {
        _frame_count = 0;
        _elapsed = 0f;
        _fps = 0f;
    }

    public void Process()
    {
        _frame_count++;
        _elapsed += Time.unscaledDeltaTime;
        if (_elapsed >= UPDATE_INTERVAL)
        {
            // For example, 31 frames in 0.52 seconds gives about 59.6.
            _fps = _frame_count / _elapsed;
            _frame_count = 0;
            _elapsed = 0f;
        }
    }

    public float GetFps()
    {
        return _fps;
    }
}
