/// <summary>
/// Enums shared by the game scripts. Store enums index arrays, so their order must be kept.
/// </summary>
public enum StoreContentType { WEAPONS, ARMOR, HEALTH_KIT, BULLETS, COINS }

public enum Currency { COINS, DOLLARS }

public enum PurchaseType { INFINITE, ONCE }

public enum ItemType { IN_GAME_ONLY, EQUIPPABLE }

public enum MoveStates { Idle, Walking, Running, Crouched }

public enum InputMode { Keyboard, Touch }

public enum TIME_OF_DAY { }

public enum CURRENT_SCENE { }

public enum GAME_DIALOGS { GAME_PAUSE, GAME_WIN, GAME_LOSE }

public enum GAME_STATE { WIN, LOSE }

public enum RAG_DOLL_BODY_PARTS { HEAD, BODY }

public enum AnimationTime { Normal, Reverse, Random }

public enum CrossHairs { }

public enum ActionCamera { LookAt, Follow }

public enum CONTAINS_PATHS { }

public enum ENEMY_STATANCE { }

public enum ENEMY_TYPE { }

public enum ENEMY_ALERT_BEHIVOUR { }

public enum ENEMY_SHOOT_MODE { }
