using System.Text;

// 무한 모드: play_time 은 이번 판의 플레이 시간(초), StateGame.Process 가 올린다
public class Menu_MainMenu_Infinity : Menu
{
    public static float play_time;
    public static StringBuilder sb_timer = new StringBuilder();
}
