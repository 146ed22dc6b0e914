/*
 * Places friend avatar photos beside level markers, and keeps one persistent object across scene
 * loads. FriendAvatars reads pipe-separated URL and level strings, creates one avatar per friend
 * under the marker for that friend's level, and gives each avatar its URL and list position. Each
 * FriendAvatar then reuses or loads its photo and caches it in CGameState.friendAvatars at that
 * position, so the URL list, the level list and the cache all share indexes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DonotDestroyOnLoad : MonoBehaviour
{

    public static DonotDestroyOnLoad instance;
    /// <summary>
    /// Keeps the first instance and destroys the object of any later copy.
    /// </summary>
    void Awake()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
    }

}

public class FriendAvatar : Photo
{
	public int index;	
	
	void Start ()
	{
		SetSize(100,100);
		SetRealSize(100,100);
		// index must fall within CGameState.friendAvatars; a cached sprite skips the load.
		if (CGameState.friendAvatars[index] != null)
		{
			SetPhoto(CGameState.friendAvatars[index]);			
		}
		else
		{
			Load();
		}
	}
	
	protected override void OnPhotoLoaded(Sprite sprite)
	{
		base.OnPhotoLoaded(sprite);
		// The sprite is cached by index so that later avatars with this index reuse it instead of
		// loading again.
		CGameState.friendAvatars[index] = sprite;
	}
}


public class FriendAvatars : MonoBehaviour
{
	public GameObject friendAvatarPrefab;
	public Transform levelsTransform;

	void Start () 
	{
		FaceController.ChangeFriendLevels();
		string allUrl = FaceController.GetFriendAvatarUrls();
		string allFriendLevels = FaceController.GetFriendLevels();
        // Empty data means no friends are shown.
        if (allUrl == string.Empty || allFriendLevels == string.Empty)
		{
			return;
		}
		
		List<string> urls = CUtils.BuildListFromString<string>(allUrl, '|');
		List<int> friendLevels = CUtils.BuildListFromString<int>(allFriendLevels, '|');
        
		int index = 0;
		int[] count = new int[50];		//Record the total amount of friends that stay at the same level.
		foreach (int lev in friendLevels) 
		{
			// Levels outside 1 to 50 are neither counted nor shown.
			if (lev >= 1 && lev <= 50)
			{
				count[lev - 1] ++;
			}
		}
		int[] used = new int[50];		//Record the amount of displayed friends that stay at the same level.
		foreach (var url in urls) 
		{
			// URLs beyond the end of the level list are ignored.
			if (index >= friendLevels.Count)
			{
				break;
			}
			int friendLevel = friendLevels[index];
			if (friendLevel >= 1 && friendLevel <= 50) 
			{
				
				// levelsTransform needs a child marker for each level shown, in level order.
				Transform tran = levelsTransform.GetChild(friendLevel - 1);
				GameObject friend = Instantiate(friendAvatarPrefab) as GameObject;
                
				friend.transform.SetParent(transform);
				// Centres friends on the same level horizontally, 0.1 units apart. With three
				// friends at one level, used values 0, 1 and 2 give offsets of -0.1, 0 and 0.1.
				friend.transform.position = tran.position + new Vector3(0.1f * (- (count[friendLevel - 1] - 1) / 2.0f + used[friendLevel - 1]), 0);
				friend.transform.localScale = Vector3.one;
				FriendAvatar friendsAvatar = friend.GetComponent<FriendAvatar>();
				friendsAvatar.url = url;
				// This is the friend's position in both lists, and also its slot in the avatar
				// cache.
				friendsAvatar.index = index;
				used[friendLevel - 1] ++;				
			}
			index ++;
		}
	}
}
