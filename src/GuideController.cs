using UnityEngine;

/// <summary>
/// The guide shown over the kitchen until the first fryer tap.
/// </summary>
public class GuideController : MonoBehaviour {
    #region Singleton Methods
    private static GuideController instance;

    /// <summary>
    /// Property for instance. You may access this using GuideController.Instance
    /// </summary>
    public static GuideController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<GuideController>();
            }
            return instance;
        }
    }
    #endregion
}
