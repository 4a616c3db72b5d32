using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the player's coins, best score and owned avatars and boards, saved with Easy Save 2 and
/// loaded again when it wakes.
/// </summary>
[System.Serializable]
public class PlayerData : MonoBehaviour
{
    public int coins;
    public int bestScore;
    public int avatarId;
    public int boardId;
    public int lastAvatarId;
    public int lastBoardId;

    // The first avatar and board are owned from the start.
    public List<int> availableAvatars = new List<int> { 0 };
    public List<int> availableBoards = new List<int> { 0 };

    // Ids are indexes into these lists; the names are also the prefab names under Resources.
    public string[] avatarNames = { "kai", "leia", "duke", "malia", "nalu", "koa" };
    public string[] avatarLongNames = { "Kai", "Leia", "Duke the Dog", "Malia", "Nalu", "Koa the Kid" };
    public string[] boardNames = { "longboard", "shortboard", "fish", "gun", "foamie", "retro" };
    public string[] boardLongNames = { "Long", "Short", "Fish", "Gun", "Foamie", "Retro" };

    public virtual void Awake ()
    {
        loadAll();
    }

    public virtual string getAvatarName (int id) { return avatarNames[id]; }
    public virtual string getBoardName (int id) { return boardNames[id]; }
    public virtual string getAvatarLongName (int id) { return avatarLongNames[id]; }
    public virtual string getBoardLongName (int id) { return boardLongNames[id]; }

    public virtual void saveAll ()
    {
        ES2.Save<int>(coins, "coins");
        ES2.Save<int>(bestScore, "bestScore");
        ES2.Save<int>(avatarId, "avatarId");
        ES2.Save<int>(boardId, "boardId");
        ES2.Save<int>(lastAvatarId, "lastAvatarId");
        ES2.Save<int>(lastBoardId, "lastBoardId");
        ES2.Save<List<int>>(availableAvatars, "availableAvatars");
        ES2.Save<List<int>>(availableBoards, "availableBoards");
    }

    public virtual void loadAll ()
    {
        if (ES2.Exists("coins")) coins = ES2.Load<int>("coins");
        if (ES2.Exists("bestScore")) bestScore = ES2.Load<int>("bestScore");
        if (ES2.Exists("avatarId")) avatarId = ES2.Load<int>("avatarId");
        if (ES2.Exists("boardId")) boardId = ES2.Load<int>("boardId");
        if (ES2.Exists("lastAvatarId")) lastAvatarId = ES2.Load<int>("lastAvatarId");
        if (ES2.Exists("lastBoardId")) lastBoardId = ES2.Load<int>("lastBoardId");
        if (ES2.Exists("availableAvatars")) availableAvatars = ES2.Load<List<int>>("availableAvatars");
        if (ES2.Exists("availableBoards")) availableBoards = ES2.Load<List<int>>("availableBoards");
    }
}
