using UnityEngine;
using UnityEngine.Advertisements;

// 보상형 광고: 끝까지 보면 보상을 MainGame 의 보상 큐에 넣는다 (다음 프레임에 MainGame.UpdateRewardQueue 가 지급)
public class UnityAds : MonoBehaviour
{
    const string REWARDED_PLACEMENT = "rewardedVideo";

    public void ShowRewardedAd(string reward)
    {
        if (Advertisement.IsReady(REWARDED_PLACEMENT) == false)
        {
            return;
        }

        Advertisement.Show(REWARDED_PLACEMENT, new ShowOptions
        {
            resultCallback = (result) =>
            {
                if (result != ShowResult.Finished)
                {
                    return;
                }
                MainGame._reward = reward;
                MainGame.reward_queue.Enqueue(1);
                MainGame.Inst.Is_Wait = false;
            }
        });
    }
}
