/*
 * Logs in to Facebook and sends DataManager's highSumDistance value. It then parses the returned
 * name,score list into a ranking sorted by score and builds one row per user under the ranking
 * grid. The other handlers post the current or best distance to the Facebook feed, or send an app
 * request, through AndroidManager.
 */
using UnityEngine;

public class UIFacebookLank : MonoBehaviour
{
    public User[] userLank;

    void Start()
    {
    }

    void Update()
    {
    }

    void ShowFacebookLanking()
    {
        AndroidManager.Instance.LoginFacebook();

        if (AndroidManager.Instance.IsFacebook())
        {
            AndroidManager.Instance.SendScoreFacebook(DataManager.Instance.highSumDistance.Value);
            string score = AndroidManager.Instance.GetScoreFacebook();

            // The reply is read as name,score pairs with one trailing separator: "a,10,b,20,"
            // splits into 5 parts, giving userCount 4 and 2 users.
            string[] splitString = score.Split(new char[] { ',' });
            int userCount = splitString.Length - 1;

            userLank = new User[userCount / 2];

            int j = 0;
            for (int i = 0; i < userCount; ++i)
            {
                userLank[j].name = splitString[i];
                ++i;
                // int.Parse throws a FormatException if a score field is not an integer.
                userLank[j].score = int.Parse(splitString[i]);
                ++j;
            }

            User temp;
            // Bubble sort, descending by score; equal scores keep their order because only a
            // strictly smaller score is swapped down.
            for (int max = 0; max < userLank.Length - 1; ++max)
            {
                for (int i = 0; i < userLank.Length - 1 - max; ++i)
                {
                    if (userLank[i].score < userLank[i + 1].score)
                    {
                        temp = userLank[i + 1];
                        userLank[i + 1] = userLank[i];
                        userLank[i] = temp;
                    }
                }
            }

            NGUITools.AddChild(GameObject.Find("Facebook Lank Panel"), Resources.Load("NGUI UI/Prefeb/Facebook Lank") as GameObject);

            for (int i = 0; i < userLank.Length; ++i)
            {
                GameObject lankUser;
                // Rows alternate between two prefabs, starting with the first for even indexes,
                // and each row shows its 1-based rank.
                if (i % 2 == 0)
                    lankUser = NGUITools.AddChild(GameObject.Find("Lank User Grid"), Resources.Load("NGUI UI/Prefeb/Lank User1") as GameObject);
                else
                    lankUser = NGUITools.AddChild(GameObject.Find("Lank User Grid"), Resources.Load("NGUI UI/Prefeb/Lank User2") as GameObject);

                lankUser.name = "Lank User";

                lankUser.GetComponent<LankUser>().m_lank.text = (i + 1).ToString();
                lankUser.GetComponent<LankUser>().m_name.text = userLank[i].name;
                lankUser.GetComponent<LankUser>().m_score.text = userLank[i].score.ToString();
            }
        }
    }

    void FacebookFeedCurrent()
    {
        AndroidManager.Instance.FacebookFeedCurrent(GameManager.Instance.sumDistance.Value.ToString());
    }

    void FacebookFeed()
    {
        AndroidManager.Instance.FacebookFeed(DataManager.Instance.highSumDistance.Value.ToString());
    }

    void FacebookAppRequest()
    {
        AndroidManager.Instance.FacebookAppRequest();
    }
}
