namespace DevelopeCommon
{
    // 지연 호출 콜백에 넘겨주는 값 (현재 비어 있음)
    public class DelayParam
    {
    }
}
