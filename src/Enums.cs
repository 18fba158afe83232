// The game's enums. Names the scripts read for the same state share one value.

public enum GameType
{
	NormalPlay,
	NormalGame = NormalPlay,
	ENDLESS = NormalPlay,
	Endless = NormalPlay,
	Raceaa = NormalPlay,
	CashPlay
}

public enum GameState
{
	GameReady,
	Menu = GameReady,
	WelcomeScreen = GameReady,
	BullIncoming,
	GameRunning,
	GamePaused,
	GameOver
}

public enum PlayerState
{
	Ordinary,
	Primary = Ordinary,
	Magnetron,
	PogoStick,
	Invincible,
	JetPack,
	DoubleScorer
}

public enum HeadStart
{
	None,
	Airdrop,
	GhostBull,
	GoblinBullCompanion,
	MissionSkip,
	Invincible
}

public enum DifficultyLevel
{
	EASY,
	EASY_MEDIUM,
	MEDIUM,
	MEDIUM_HARD,
	HARD
}

// Same order as the "SelCharacter" preference: 0, 1, 2.
public enum CharactersName
{
	TYAGA,
	T_RAWW,
	LK_JR
}

public enum PlayerAnimation
{
	None,
	Run,
	Jump,
	Roll,
	DeadOne,
	Hit,
	LeftStep,
	RightStep,
	Dance,
	Fall_GetUp,
	TurnBack,
	Bounce
}

public enum AnimState
{
	None,
	Run,
	Shoot
}

public enum CurveDir
{
	Left,
	Right,
	Straight,
	Down,
	Up
}

public enum World
{
	CostalArea,
	Village,
	Jungle
}

public enum SwipeDirection
{
	NO_SWIPE,
	LEFT,
	RIGHT,
	UP,
	DOWN
}

// Play Games achievement ids: ToString() is the id.
public enum AchievementKey
{
	CgkI2cz7qLIJEAIQAQ,
	CgkI2cz7qLIJEAIQAg,
	CgkI2cz7qLIJEAIQAw,
	CgkI2cz7qLIJEAIQBA,
	CgkI2cz7qLIJEAIQBQ,
	CgkI2cz7qLIJEAIQBg,
	CgkI2cz7qLIJEAIQCQ
}

// Only MainScript.cashPlayLevel's type; no value is read.
public enum CashPlayLevel
{
}
