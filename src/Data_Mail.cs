using System.Collections.Generic;

// 우편 한 통 : UserStat.mail 의 "종류,아이템,개수,..." 한 덩어리
public class Data_Mail
{
    public string mail_type = string.Empty;
    public List<string> item_list = new List<string>(); // "아이템,개수"
}
