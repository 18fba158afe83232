// The host's part of level 1: Unity would load this scene from the editor's scene file; here it is
// built in code. Every script of src/ sits where its lookups expect it, every reference it uses is
// wired, art, clips and materials are blank placeholders, and the prefabs carry only the names,
// tags, layers and scripts the scripts read.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds level 1 as a tree of GameObjects and fills in every script field the level's scripts
/// read. Commands.Start registers Build as the host's scene builder. The names, tags and layers
/// given here are what the typed commands look up: paths such as Anchor/Game_Over_HUD for send,
/// type and show, and tags or layer:N for touch, leave and hit. Renaming an object changes the path
/// or tag a command must use.
/// </summary>
public static class Scene
{
	/// <summary>The words of the daily challenge (scene data).</summary>
	public static readonly string[] DailyWords = { "BULL", "RUNNER", "GOLD", "CHASE", "STREET" };

	/// <summary>
	/// Inactive root object. Build assigns it first and makes a fresh one on each call. It also
	/// parents the two leaderboard row templates made by Row, so those stay hidden the same way the
	/// prefabs do.
	/// </summary>
	static GameObject prefabs;

	/// <summary>
	/// Every helper builds through this method. It parents without keeping the world position, so
	/// the local coordinates given later stay as written. It applies a tag only when one is passed,
	/// always writes the layer (0 by default), and deactivates last, once the object is placed and
	/// tagged.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null, int layer = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		go.layer = layer;
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Sets the position relative to the parent and returns the same object, so creation and
	/// placement read as one expression. For example, a JumpOver child at (0, 3, 0) sits three
	/// units above its obstacle wherever that obstacle is placed.
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each NGUI helper makes a new child named for the widget and returns the component, so the
	/// result can go straight into a script field. Text and sprite name default to empty.
	/// </summary>
	static UILabel Label(GameObject parent, string name, string text = "")
	{
		UILabel label = Go(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(GameObject parent, string name, string spriteName = "")
	{
		UISprite sprite = Go(name, parent).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	static UISlider Slider(GameObject parent, string name) { return Go(name, parent).AddComponent<UISlider>(); }

	static UIButton Button(GameObject parent, string name) { return Go(name, parent).AddComponent<UIButton>(); }

	/// <summary>
	/// Every collider this builder adds is a trigger, so contacts reach scripts as trigger
	/// messages. OnTriggerEnter and OnTriggerExit are also exactly what the touch and leave
	/// commands send.
	/// </summary>
	static T Collide<T>(GameObject go) where T : Collider
	{
		T collider = go.AddComponent<T>();
		collider.isTrigger = true;
		return collider;
	}

	/// <summary>An obstacle that costs health, with its jump-over trigger above it on layer 15.</summary>
	static GameObject Obstacle(string name, GameObject parent, bool active = true)
	{
		// The obstacle is tagged Obstacle on layer 0, so "touch Obstacle" finds it by tag. Its
		// JumpOver child has no tag and is reached only by layer, as "touch layer:15". The child
		// is active itself, so it appears and disappears with its parent.
		GameObject obstacle = Prop(name, parent, "Obstacle", 0, active);
		Collide<BoxCollider>(At(Go("JumpOver", obstacle, true, null, 15), 0f, 3f, 0f));
		return obstacle;
	}

	/// <summary>A blank object with a renderer, for props that are seen.</summary>
	static GameObject Prop(string name, GameObject parent, string tag = null, int layer = 0, bool active = true)
	{
		// Everything visible built through Prop gets both a renderer and a trigger box. The
		// contact commands therefore find a collider already present to pass along, rather than
		// adding one.
		GameObject go = Go(name, parent, active, tag, layer);
		go.AddComponent<MeshRenderer>();
		Collide<BoxCollider>(go);
		return go;
	}

	/// <summary>
	/// Audio clips carry nothing but a name; a lookup by name is all they can answer.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Material Mat(string name) { return new Material(Shader.Find("Diffuse")) { name = name }; }

	/// <summary>
	/// Animation clips carry only a name and a length. Lengths chosen below, such as 0.6 seconds
	/// for every player move, are the only timing these animations have.
	/// </summary>
	static AnimationClip Anim(string name, float length) { return new AnimationClip { name = name, length = length }; }

	/// <summary>A prefab: active itself but kept under an inactive root, so it stays out of the scene until instantiated.</summary>
	static GameObject Prefab(string name, string tag = null, int layer = 0)
	{
		// Depends on the prefabs field already holding the root. Before Build assigns it, Go would
		// receive a null parent and put the object straight into the live scene.
		return Go(name, prefabs, true, tag, layer);
	}

	/// <summary>
	/// Steps run in this order: prefab root, managers, camera, player, bulls, road, screens. Later
	/// steps receive objects made earlier (the movement script, camera, character and player
	/// materials), so a section cannot move ahead of one whose objects it uses.
	/// </summary>
	public static void Build()
	{
		prefabs = Go("Prefabs", null, false);

		// One road material serves every road piece and both curve scripts. The player materials
		// keep the order Tyaga, T-Raww, KingGoldchains for the movement script and the character
		// screen; the menu gets its own reordering.
		Material roadMat = Mat("Road");
		Material[] playerMats = { Mat("Tyaga"), Mat("T-Raww"), Mat("KingGoldchains") };

		// ---------------- managers ----------------
		// The ads and billing manager comes from the intro scene in the game: it is up before level 1's scripts wake.
		Go("AdandIAPManager").AddComponent<AdandIAPManager>();
		// All game-wide managers share one GameObject, so a "send GameManager MESSAGE" reaches
		// every script on it that has that method.
		GameObject gameManager = Go("GameManager");
		MainScript mainScript = gameManager.AddComponent<MainScript>();
		ScoreManager scoreManager = gameManager.AddComponent<ScoreManager>();
		gameManager.AddComponent<SwipeScript>();
		CreateScript createScript = gameManager.AddComponent<CreateScript>();
		PurchaseStoreScript purchase = gameManager.AddComponent<PurchaseStoreScript>();
		MissionManager missions = gameManager.AddComponent<MissionManager>();
		ObjectPoolingScript pool = gameManager.AddComponent<ObjectPoolingScript>();
		// The daily mission manager receives the same array instance as DailyWords, not a copy.
		// The readonly modifier only stops the field from being reassigned, so any change to its
		// elements shows in both places.
		gameManager.AddComponent<ManageDailyMissions>().dailyChalangeText = DailyWords;
		gameManager.AddComponent<CurvePath>().Mats = new[] { roadMat };
		gameManager.AddComponent<CurvePathWithFade>().Mats = new[] { roadMat };
		gameManager.AddComponent<DeviceConfiguration>();
		_GUI gui = gameManager.AddComponent<_GUI>();
		mainScript.PowerUpFreq = 5;

		// The social and score objects sit at the scene root under fixed names, one script each.
		// Only the high-score data script is kept in a variable, because the leaderboard wiring
		// needs it.
		Go("fbInitializeGO").AddComponent<FBDataInitializeScript>();
		HighScoreDataScript highScoreData = Go("fbHighScoreGO").AddComponent<HighScoreDataScript>();
		Go("FaceBookAPI").AddComponent<FaceBookAPI>();
		Go("GlobalDataAPI").AddComponent<GlobalDataAPI>();

		// ---------------- camera (its AudioManager comes with the screens) ----------------
		GameObject cameraGO = At(Go("CameraGO", null, true, "MainCamera"), 0.6f, 8f, 190f);
		// The camera sits at z 190, ten units behind the player's start at z 200 and in the
		// player's lane x of 0.6. That gap matches the follow distance of 10 set just below. The
		// far plane of 300 limits how far along the road anything is drawn.
		cameraGO.AddComponent<Camera>().farClipPlane = 300f;
		// The clip is registered under the same name it carries, 1.75 seconds long, so playing it
		// by name finds it.
		cameraGO.AddComponent<Animation>().AddClip(Anim("CamPaning", 1.75f), "CamPaning");
		cameraGO.AddComponent<SmoothFollow2CS>().distance = 10f;

		// ---------------- the player ----------------
		GameObject player = At(Go("MainPlayer", null, true, "Player"), 0.6f, 0f, 200f);
		// The player is found by the path MainPlayer. That path is the default PATH of touch and
		// leave and the fixed target of hit, so renaming it breaks those commands. Movement goes
		// through a CharacterController, and obstacle hits arrive as OnControllerColliderHit.
		player.AddComponent<CharacterController>();
		player.AddComponent<MeshRenderer>();
		MovementScript movement = player.AddComponent<MovementScript>();
		// MainScript is handed the movement script directly here instead of looking it up.
		mainScript.MovementScriptRef = movement;
		// Point sits three units up, the same height as each obstacle's JumpOver trigger.
		Go("Point", player).transform.localPosition = new Vector3(0f, 3f, 0f);
		// PowerRange is a tagged trigger child, so it moves with the player and receives its own
		// contacts. For example, "touch Coins MainPlayer/PowerRange" tells the range and the
		// nearest coin about each other.
		GameObject powerRange = Go("PowerRange", player, true, "PowerRange");
		Collide<BoxCollider>(powerRange);
		powerRange.AddComponent<PowerRangeScript>();
		GameObject character = Go("Character", player);
		Animation characterAnimation = character.AddComponent<Animation>();
		// Clip order in this list is the index order of movement._animationClip: index 0 is Run,
		// index 4 is Roll, index 20 is Tutorial. Each clip is also registered on the Animation
		// under its own name, so lookups by index and by name reach the same clip. A new clip
		// added at the end keeps every existing index unchanged.
		string[] clipNames = { "Run", "Jump1", "Jump2", "Jump3", "Roll", "Hit", "DeathOne", "DeathTwo", "StepRight", "StepLeft",
			"Dance", "AirDrop", "JetPack", "Bounce", "Fall_GetUp", "TurnBack", "OpenArms", "Waving", "SlipBack", "DeathFall", "Tutorial" };
		movement._animationClip = new AnimationClip[clipNames.Length];
		for (int i = 0; i < clipNames.Length; i++)
		{
			movement._animationClip[i] = Anim(clipNames[i], 0.6f);
			characterAnimation.AddClip(movement._animationClip[i], clipNames[i]);
		}
		Go("Rig", character);
		// The visible body starts with the first player material, Tyaga, the same material later
		// set as DefaultMat.
		Go("Mesh", character).AddComponent<SkinnedMeshRenderer>().material = playerMats[0];
		movement.Character = character;
		movement.Goggles = Go("Goggles", character);
		movement.Shadow = Go("Shadow", player);
		// The coin effect and the power-up particle both start inactive under the player, so
		// neither shows until something switches it on. The coin effect has Id 1, two one-pixel
		// coin textures and an empty general texture list.
		movement.PFXCoin = Go("PFXCoin", player, false);
		movement.PFXCoin.AddComponent<MeshRenderer>();
		_ParticleEffect coinEffect = movement.PFXCoin.AddComponent<_ParticleEffect>();
		coinEffect.Id = 1;
		coinEffect.textures = new Texture2D[0];
		coinEffect.texturesCoin = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		movement.powerUpParticle = Go("PowerUpParticle", player, false);
		movement.powerUpParticle.AddComponent<DeactiveObject>();
		movement.playerMaterial = playerMats;
		movement.DefaultMat = playerMats[0];
		movement.TransparentMat = Mat("Transparent");
		movement.DefaultOrnamentMat = Mat("Ornament");
		// Three renderers under Character, Ornament0 to Ornament2, fill the three OrnamentMat
		// slots. DefaultOrnamentMat and TransparentMat are separate materials, not entries of
		// playerMats.
		movement.OrnamentMat = new Renderer[3];
		for (int i = 0; i < 3; i++) movement.OrnamentMat[i] = Go("Ornament" + i, character).AddComponent<MeshRenderer>();
		movement.useSwipe = true;

		// ---------------- the bulls ----------------
		GameObject bull = At(Go("Bull"), 0.6f, 0f, 170f);
		// The bull starts at z 170, thirty units behind the player. Its model carries the Run and
		// Shoot clips, the behaviour script, the audio source and two trigger children, each with
		// its own script.
		GameObject bullModel = Go("BullModel", bull);
		Animation bullAnimation = bullModel.AddComponent<Animation>();
		bullAnimation.AddClip(Anim("Run", 0.8f), "Run");
		bullAnimation.AddClip(Anim("Shoot", 0.8f), "Shoot");
		BullBehind bullBehind = bullModel.AddComponent<BullBehind>();
		GameObject flash = Go("Flash", bullModel);
		flash.AddComponent<MeshRenderer>();
		bullBehind.flashAnim = flash.AddComponent<Animation>();
		// The flash clip is held in a field and also registered on the flash animation under the
		// name Flash, so both refer to the same clip.
		bullBehind._flashClip = Anim("Flash", 0.3f);
		bullBehind.flashAnim.AddClip(bullBehind._flashClip, "Flash");
		bullBehind._audioSource = bullModel.AddComponent<AudioSource>();
		bullBehind.backOffset = 5f;
		// Collide returns the collider, so .gameObject reaches the new child to attach its script
		// in the same expression.
		Collide<BoxCollider>(Go("BullCollision", bullModel)).gameObject.AddComponent<BullBehindCollision>();
		Collide<BoxCollider>(Go("BullRange", bullModel)).gameObject.AddComponent<BullBehindRange>();
		// Both tutorial bulls share the tag TutBull, so a tag lookup returns both. Only the first
		// carries a script. The second sits in the right lane, x 5, at z 155.
		GameObject tutorialBull = At(Go("TutorialBull", null, true, "TutBull"), 0.6f, 0f, 160f);
		tutorialBull.AddComponent<BullTutorial>();
		At(Go("TutorialBullTwo", null, true, "TutBull"), 5f, 0f, 155f);

		// ---------------- the road ----------------
		BuildPrefabs(createScript, pool, roadMat);
		// The intro road sits at the world origin and carries the script tied to its removal.
		GameObject intro = At(Go("IntroRoad"), 0f, 0f, 0f);
		intro.AddComponent<MeshRenderer>();
		intro.AddComponent<EnvironmentDestroyIntro>();
		// The runner starts on the intro's last piece, short of the 230 where the distance starts to count.
		GameObject introEnd = At(Go("IntroRoadEnd"), 0f, 0f, 135f);
		introEnd.AddComponent<MeshRenderer>();
		// Before any frame runs, the road generator receives the intro's end at z 135 as its last
		// platform, along with the player's movement script and the object pool.
		createScript.lastPlatform = introEnd;
		createScript.MovementScriptRef = movement;
		createScript.ObjectPool = pool;

		// ---------------- the screens ----------------
		BuildScreens(mainScript, scoreManager, purchase, missions, movement, cameraGO, gui, highScoreData, character, playerMats);
	}

	/// <summary>Road pieces, layouts, coin patterns, cars and the pooled power-ups, obstacles and letter.</summary>
	static void BuildPrefabs(CreateScript createScript, ObjectPoolingScript pool, Material roadMat)
	{
		// Five road pieces, all tagged Platform, each with four waypoints in a fixed order: coin
		// jump pattern at z 20, coin slide pattern at 40, power-up point at 60, car point at 110.
		// An EnvironmentDestroy trigger sits at 130. Any code that reads Waypoints by index
		// depends on this order.
		createScript._Village = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject piece = Prefab("RoadPiece" + i, "Platform");
			piece.AddComponent<MeshRenderer>().material = roadMat;
			WaypointsScript waypoints = piece.AddComponent<WaypointsScript>();
			waypoints.Waypoints = new[]
			{
				At(Go("CoinJumpPat", piece), -5f, 0f, 20f).transform,
				At(Go("CoinSlidePat", piece), 5f, 0f, 40f).transform,
				At(Go("PowerUpPoint", piece), 0.6f, 1f, 60f).transform,
				At(Go("CarPoint", piece), 5f, 0f, 110f).transform,
			};
			At(Prop("EnvironmentDestroy", piece, "EnvironmentDestroy"), 0f, 0f, 130f);
			// Only piece 2 gets a hill. The hill sits at z 80, so its checkpoints, at local z 0 to
			// 30 and rising from y 2 to y 4, run from z 80 to 110 along the piece. HillStart and
			// HillEnd sit at 75 and 115.
			if (i == 2)
			{
				GameObject hill = At(Go("Hill", piece), 0f, 0f, 80f);
				hill.AddComponent<MeshRenderer>();
				HillPointsScripts hillPoints = hill.AddComponent<HillPointsScripts>();
				hillPoints._checkPoint1 = At(Go("CheckPoint1", hill), -5f, 2f, 0f);
				hillPoints._checkPoint2 = At(Go("CheckPoint2", hill), 5f, 2f, 10f);
				hillPoints._checkPoint3 = At(Go("CheckPoint3", hill), 0.6f, 4f, 20f);
				hillPoints._checkPoint4 = At(Go("CheckPoint4", hill), -5f, 4f, 30f);
				At(Prop("HillStart", hill, "HillStart"), 0f, 0f, -5f);
				At(Prop("HillEnd", hill, "HillEnd"), 0f, 0f, 35f);
			}
			// Only piece 3 gets a waterfall, off the road at x 12 with speed 1.
			if (i == 3) At(Go("WaterFall", piece), 12f, 0f, 50f).AddComponent<_waterFall>().speed = 1f;
			createScript._Village[i] = piece;
		}
		// The jungle and coastal sets are the same array object as the village set, not copies, so
		// a change to one element shows in all three.
		createScript._Jungle = createScript._Village;
		createScript._CostalArea = createScript._Village;

		// One break-effect prefab is shared. The road generator holds it as its tree-break object,
		// and every tutorial obstacle holds it as its effect.
		GameObject obstaclePFX = Prefab("ObstaclePFX");
		obstaclePFX.AddComponent<DeactiveObject>();
		createScript.treeBreakAnimGO = obstaclePFX;

		// Each layout's number is its obstacle count, which rises with difficulty: easy 1 and 2,
		// medium 2, 3 and 3, hard 4 and 4.
		createScript.EasyLevel = new[] { Layout("Easy1", 1), Layout("Easy2", 2) };
		createScript.MediumLevel = new[] { Layout("Medium1", 2), Layout("Medium2", 3), Layout("Medium3", 3) };
		createScript.HardLevel = new[] { Layout("Hard1", 4), Layout("Hard2", 4) };
		createScript.TutorialEnvironment = new GameObject[4];
		// Row i lists the trigger props of layout Tutorial(i+1); each prop's name is also its tag.
		// The z of entry c is 30 + 40 * c, so Tutorial2 has TUT-COL-UP at 30 and
		// DisableTopArrowFirstTime at 70.
		string[][] tutorialColliders =
		{
			new[] { "TUT-COL-LEFT", "TUT-COL-RIGHT" },
			new[] { "TUT-COL-UP", "DisableTopArrowFirstTime" },
			new[] { "TUT-COL-DOWN", "DisableTopArrowSecondTime" },
			new[] { "FreeToSwipeLeftRight", "TutComplete" },
		};
		for (int i = 0; i < 4; i++)
		{
			GameObject layout = Prefab("Tutorial" + (i + 1));
			GameObject environment = Go("TutorialEnvironment", layout);
			Prop("TutEnv", environment, "TutEnv");
			for (int c = 0; c < tutorialColliders[i].Length; c++)
				At(Prop(tutorialColliders[i][c], layout, tutorialColliders[i][c]), 0f, 0f, 30f + 40f * c);
			// Every tutorial layout has a breakable obstacle in the middle lane at z 50, using the
			// shared break effect. A Breaking prop on layer 17 sits two units beyond it.
			GameObject breakable = At(Obstacle("TutorialObstacle", layout), 0.6f, 0f, 50f);
			breakable.AddComponent<TutorialObstacle>().ObstaclePFX = obstaclePFX;
			At(Prop("Breaking", layout, null, 17), 0.6f, 0f, 52f);
			// Each tutorial arrow hangs two units up at z 25, with its own SpriteRenderer and six
			// sprites named Arrow0 to Arrow5.
			GameObject arrow = At(Go("Arrow", layout), 0.6f, 2f, 25f);
			ArrowScript arrowScript = arrow.AddComponent<ArrowScript>();
			arrowScript._SpriteRenderer = arrow.AddComponent<SpriteRenderer>();
			arrowScript._Sprites = new Sprite[6];
			for (int s = 0; s < 6; s++) arrowScript._Sprites[s] = new Sprite { name = "Arrow" + s };
			createScript.TutorialEnvironment[i] = layout;
		}

		// Three coin patterns of five coins each, at z 0, 3, 6, 9 and 12, tagged CoinPat (layout
		// coins use Coins instead). Only HighCoins, i == 2, raises its coins to y 6; the others
		// sit at y 1. The PatternEnd marker with DeactivatePattern sits at z 15, just past the
		// last coin.
		createScript.CoinPatterns = new GameObject[3];
		string[] patterns = { "JumpCoins", "SlideCoins", "HighCoins" };
		for (int i = 0; i < 3; i++)
		{
			GameObject pattern = Prefab(patterns[i]);
			for (int c = 0; c < 5; c++)
			{
				GameObject coin = At(Prop("Coin", pattern, "CoinPat"), 0f, i == 2 ? 6f : 1f, c * 3f);
				coin.AddComponent<CoinsScript>();
			}
			At(Go("PatternEnd", pattern), 0f, 0f, 15f).AddComponent<DeactivatePattern>();
			createScript.CoinPatterns[i] = pattern;
		}

		// Cars are plain prefabs rather than Props, so the renderer and trigger box are added by
		// hand. Both cars are tagged Kart and get speed 0.3.
		createScript.carPool = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject car = Prefab("Car" + (i + 1), "Kart");
			car.AddComponent<MeshRenderer>();
			Collide<BoxCollider>(car);
			car.AddComponent<CarContrller>().speed = 0.3f;
			createScript.carPool[i] = car;
		}

		// Unlike Prefab items, pooled objects sit under an active Pool root and are inactive
		// themselves. Each power-up is tagged with its own name on layer 12, so the tag alone
		// tells the four apart.
		string[] powerUps = { "Magnet", "PogoStick", "Sprinter", "Multiplier" };
		GameObject poolRoot = Go("Pool");
		pool._powerUpsPoolArr = new GameObject[powerUps.Length];
		for (int i = 0; i < powerUps.Length; i++)
		{
			GameObject powerUp = Prop(powerUps[i], poolRoot, powerUps[i], 12, false);
			powerUp.AddComponent<_PowerupAnim>();
			pool._powerUpsPoolArr[i] = powerUp;
		}
		// Three hill pieces can be in sight at once, four obstacles each; WideSmallBarrigade is never placed.
		string[] obstacles = { "WideSmallBarrigade", "Drum", "Barrigade", "Cart", "Drum", "Barrigade", "Cart", "Drum", "Barrigade", "Cart", "Drum", "Barrigade", "Cart" };
		// Every pooled obstacle is built inactive, with a JumpOver trigger and an End child at its
		// own origin.
		pool._obstaclePoolArr = new GameObject[obstacles.Length];
		for (int i = 0; i < obstacles.Length; i++)
		{
			pool._obstaclePoolArr[i] = Obstacle(obstacles[i], poolRoot, false);
			Go("End", pool._obstaclePoolArr[i]).AddComponent<DeactivatePattern>(); // once passed, back to the pool
		}
		// The daily challenge letter is a single pooled object, inactive, on layer 12 like the
		// power-ups but with its own tag, DailyChallenge.
		pool._DailyChallengeText = Prop("DailyChallengeLetter", poolRoot, "DailyChallenge", 12, false);
	}

	/// <summary>A level layout: obstacles, a slide bar, a tree, coins, an animated obstacle and a tunnel, denser with difficulty.</summary>
	static GameObject Layout(string name, int obstacles)
	{
		// Layouts are prefabs, so they stay hidden under the prefab root until copied.
		GameObject layout = Prefab(name);
		// The lanes are x -5, 0.6 and 5; 0.6 is the middle lane, the player's starting x.
		float[] lanes = { -5f, 0.6f, 5f };
		// Obstacle i goes to lane i % 3 at z 20 + 25 * i. A four-obstacle hard layout therefore
		// places them at (-5, 20), (0.6, 45), (5, 70) and (-5, 95).
		for (int i = 0; i < obstacles; i++)
			At(Obstacle("Obstacle", layout), lanes[i % 3], 0f, 20f + 25f * i);
		// The slide bar hangs two units up in the middle lane at z 35, tagged SlideOb on layer 16.
		At(Prop("SlideBar", layout, "SlideOb", 16), lanes[1], 2f, 35f);
		// The tree stands in the right lane at z 55, inside its own TreeGroup object.
		GameObject tree = Go("TreeGroup", layout);
		At(Prop("Tree", tree, "Tree"), lanes[2], 0f, 55f);
		// Four coins run down the left lane at z 60, 63, 66 and 69, tagged Coins.
		for (int c = 0; c < 4; c++)
			At(Prop("Coin", layout, "Coins"), lanes[0], 1f, 60f + 3f * c).AddComponent<CoinsScript>();
		// The falling sign sits four units up in the right lane at z 70, with time 2.
		At(Prop("FallingSign", layout), lanes[2], 4f, 70f).AddComponent<_AnimatedObsBehaviour>().time = 2f;
		// The tunnel at z 90 carries the camera script. Its roof, eight units up at the same z, is
		// a separate prop with its own tag.
		At(Prop("Tunnel", layout), 0f, 0f, 90f).AddComponent<CameraDownScript>();
		At(Prop("TunnelRoof", layout, "TunnelRoof"), 0f, 8f, 90f);
		// The pickup sits in the middle lane at z 95 on layer 13 with no tag, so only "layer:13"
		// finds it.
		At(Prop("Pickup", layout, null, 13), lanes[1], 1f, 95f);
		return layout;
	}

	/// <summary>The NGUI screens under Anchor, in the child order the scripts read (2, 3, 9, 10, 12).</summary>
	static void BuildScreens(MainScript mainScript, ScoreManager scoreManager, PurchaseStoreScript purchase, MissionManager missions,
		MovementScript movement, GameObject cameraGO, _GUI gui, HighScoreDataScript highScoreData, GameObject character, Material[] playerMats)
	{
		// Commands.Show prints positions only for objects whose root is not named Anchor, so the
		// screens under this root list without coordinates. Paths such as Anchor/Game_Menu_HUD,
		// which Program shows at startup, begin here.
		GameObject anchor = Go("Anchor");
		// The trailing numbers are child indices, fixed by creation order. Inserting a screen
		// before any of them shifts every later index. Flicker, MenuCharacter, WinningHUD and
		// Wheel_Of_Fortune are added after the list and end up as children 18 to 21.
		GameObject settingHud = Go("Game_Setting_HUD", anchor, false);               // 0
		GameObject leaderboardHud = Go("LeaderBoard_Hud", anchor, false);             // 1
		GameObject playHud = Go("Game_Play_HUD", anchor, false);                      // 2
		GameObject pauseHud = Go("Game_Pause_HUD", anchor, false);                    // 3
		GameObject shopHud = Go("Game_shop_HUD", anchor, false);                      // 4
		GameObject dailyHud = Go("Game_Daily_HUD", anchor, false);                    // 5
		GameObject saveMeHud = Go("SaveMe_HUD", anchor, false);                       // 6
		GameObject feedbackHud = Go("FeedBack_HUD", anchor, false);                   // 7
		GameObject notEnoughReviveHud = Go("Not_Enough_Revive_HUD", anchor, false);   // 8
		GameObject menuHud = Go("Game_Menu_HUD", anchor, false);                      // 9
		GameObject overHud = Go("Game_Over_HUD", anchor, false);                      // 10
		GameObject notEnoughCoinsHud = Go("Not_Enough_Coins_HUD", anchor, false);     // 11
		GameObject ourGangHud = Go("OurGangHUD", anchor, false);                      // 12
		GameObject noInternetHud = Go("NoInternetHUD", anchor, false);                // 13
		GameObject coinShopHud = Go("Coin_Shop_HUD", anchor, false);                  // 14
		// Of the eighteen numbered screens, only the daily mission token screen starts active.
		GameObject tokenHud = Go("DailyMissionTokenHUD", anchor);                     // 15
		GameObject highScoreHud = Go("HighScore_HUD", anchor, false);                 // 16
		GameObject rateHud = Go("Game_Rateit_HUD", anchor, false);                    // 17
		GameObject flicker = Go("Flicker", anchor);
		GameObject menuCharacter = Go("MenuCharacter", anchor);
		// As with every screen script here, the no-internet and rate scripts sit on their screen
		// object itself.
		noInternetHud.AddComponent<NoInternetHUD>();
		rateHud.AddComponent<Rate_It_Click_Manager>();

		// Game play HUD: health bars, mission counter, tutorial arrows, power-up progress.
		Game_Play_Click_Manager play = playHud.AddComponent<Game_Play_Click_Manager>();
		// The three health bars are plain objects under one HealthBars parent, each held by its
		// own score manager field.
		GameObject healthBars = Go("HealthBars", playHud);
		scoreManager.HealthBar1 = Go("HealthBar1", healthBars);
		scoreManager.HealthBar2 = Go("HealthBar2", healthBars);
		scoreManager.HealthBar3 = Go("HealthBar3", healthBars);
		// The pause button starts hidden inside the play screen.
		play.pauseButton = Go("PauseButton", playHud, false);
		play.levelGO = Go("Level", playHud);
		// This one label, starting at "x1", is later handed to both the movement script and the
		// mission manager.
		UILabel missionCounter = Label(play.levelGO, "MissionCounter", "x1");
		missionCounter.gameObject.AddComponent<Animation>();
		play.flickerGO = flicker;
		play.Game_Pause_HUD = pauseHud;
		play.missionRef = missions;
		// Each of the four arrows starts hidden and carries a position tween and a scale tween.
		GameObject[] arrows = new GameObject[4];
		string[] arrowNames = { "TopArrow", "BottomArrow", "LeftArrow", "RightArrow" };
		for (int i = 0; i < 4; i++)
		{
			arrows[i] = Go(arrowNames[i], playHud, false);
			arrows[i].AddComponent<TweenPosition>();
			arrows[i].AddComponent<TweenScale>();
		}
		GameObject completeLabel = Go("CompleteLabel", playHud, false);
		completeLabel.AddComponent<UILabel>().text = "Tutorial Complete";
		TutorialScript tutorial = Go("Tutorial", playHud).AddComponent<TutorialScript>();
		tutorial.TopArrow = arrows[0];
		tutorial.BottomArrow = arrows[1];
		tutorial.LeftArrow = arrows[2];
		tutorial.RightArrow = arrows[3];
		tutorial.CompleteLabelTween = completeLabel.AddComponent<TweenScale>();
		// When an arrow's scale tween finishes, it sends "Deactive" plus the arrow's name to the
		// tutorial object, for example "DeactiveTopArrow". Renaming an arrow changes the message
		// it sends.
		for (int i = 0; i < 4; i++)
		{
			TweenScale arrowTween = arrows[i].GetComponent<TweenScale>();
			arrowTween.eventReceiver = tutorial.gameObject;
			arrowTween.callWhenFinished = "Deactive" + arrowNames[i];
		}
		((TweenScale)tutorial.CompleteLabelTween).from = Vector3.zero;
		// The completion label's tween grows from zero size and, when done, sends "ReverseText" to
		// the tutorial object.
		tutorial.CompleteLabelTween.eventReceiver = tutorial.gameObject;
		tutorial.CompleteLabelTween.callWhenFinished = "ReverseText";
		movement.TopArrow = arrows[0];
		movement.BottomArrow = arrows[1];
		movement.LeftArrow = arrows[2];
		movement.RightArrow = arrows[3];
		movement.CompleteLabel = completeLabel;
		movement.InGameMissionCounter = missionCounter;
		// Both play-screen fields on the movement script refer to the same object.
		movement.GamePlay_HUD = playHud;
		movement.Game_Play_HUD = playHud;
		movement.Game_Over_HUD = overHud;
		// The power-up panel starts hidden; its image and slider are handed to Common_Script
		// below.
		GameObject powerUp = Go("PowerUp", playHud, false);
		UISprite powerUpImage = Sprite(powerUp, "PowerUpImage");
		UISlider powerSlider = Slider(powerUp, "PowerUpSlider");

		// Common_Script and HUD_Script on Anchor.
		Common_Script common = anchor.AddComponent<Common_Script>();
		// The music comes after Common_Script, whose Start shows the play HUD on a retry before Audiomanager.Start looks.
		GameObject audioGO = Go("AudioManager", cameraGO);
		// The AudioManager object has its own AudioSource plus two child sources, Environment and
		// InGame. Only the two child sources are later given to the pause screen.
		audioGO.AddComponent<AudioSource>();
		Audiomanager audio = audioGO.AddComponent<Audiomanager>();
		audio.audioSourceEnvironment = Go("Environment", audioGO).AddComponent<AudioSource>();
		audio.audioSourceInGame = Go("InGame", audioGO).AddComponent<AudioSource>();
		// Every sound is a named empty clip. List fields get arrays, such as the two button clips.
		audio.PlaySound = new[] { Clip("Button1"), Clip("Button2") };
		audio._500MileCompleted = new[] { Clip("500Miles") };
		audio.LevelLoose = new[] { Clip("LevelLoose") };
		audio.CaughtInGame = new[] { Clip("Caught") };
		audio.Tyaga_VoiceOver = Clip("TyagaVoice");
		audio.T_RAW_VoiceOver = Clip("TRawwVoice");
		audio.KGC_VoiceOver = Clip("KGCVoice");
		audio.HoodieCollect = Clip("HoodieCollect");
		audio.ShoeCollect = Clip("ShoeCollect");
		audio.ChainCollect = Clip("ChainCollect");
		audio.CoinCollect = Clip("CoinCollect");
		audio.PowerCollect = Clip("PowerCollect");
		audio.ObstacleHit = Clip("ObstacleHit");
		audio.Swipe = Clip("Swipe");
		audio.CamClick = Clip("CamClick");
		audio.MenuSound = Clip("MenuMusic");
		audio.InGameMusic = Clip("GameMusic");
		play.audiomanagerref = audio;
		// Common_Script receives its references here, and the movement, play and main scripts then
		// get it back as CommonScriptRef.
		common.MainScriptRef = mainScript;
		common.Game_Pause_HUD = pauseHud;
		common.WinningHUD = Go("WinningHUD", anchor, false);
		common.Tween_Token = tokenHud;
		common.Tween_PowerUps = powerUp;
		common.DailyMissionTokenHUD = tokenHud;
		common.DailyText = Go("DailyText", tokenHud, false);
		common.DailyTokenLabel = Label(common.DailyText, "DailyTokenLabel");
		// DailyTextLabel and DailyTokenLabel hold the same label object.
		common.DailyTextLabel = common.DailyTokenLabel;
		common.MissionComplete = Go("MissionComplete", tokenHud, false);
		common.MissionCompleteLabel = Label(common.MissionComplete, "MissionCompleteLabel", "Mission Complete");
		common.MissionRewardSprite = Sprite(common.MissionComplete, "MissionReward");
		common.ChallengeComplete = Go("ChallengeComplete", tokenHud, false);
		common.ChallengeCompleteLabel = Label(common.ChallengeComplete, "ChallengeCompleteLabel", "Challenge Complete");
		common.ChallengeRewardSprite = Sprite(common.ChallengeComplete, "ChallengeReward");
		common.PowerUpImage = powerUpImage;
		common.slider = powerSlider;
		common.PowerUp = powerUp;
		common.Coin_Shop_HUD = coinShopHud;
		common.Shop_HUD = shopHud;
		common.characterAnim = menuCharacter;
		common.MovementScriptRef = movement;
		common.AudioManagerRef = audio;
		common.purchaseScriptRef = purchase;
		movement.CommonScriptRef = common;
		play.CommonScriptRef = common;
		mainScript.CommonScriptRef = common;
		mainScript.GamePlayHUD = playHud;
		mainScript.GameOverHUD = overHud;
		audio.GamePlayHUD = playHud;
		gui.MainMenuHUD = menuHud;
		gui.GamePlayHUD = playHud;
		gui.GameOverHUD = overHud;
		// HUD_Script sits on Anchor next to Common_Script and holds eleven screens plus the wheel.
		HUD_Script hud = anchor.AddComponent<HUD_Script>();
		hud.Game_Play_Hud = playHud;
		hud.Main_Menu_Hud = menuHud;
		hud.Game_Over_Hud = overHud;
		hud.Game_Pause_Hud = pauseHud;
		hud.Game_shop_Hud = shopHud;
		hud.Game_Setting_Hud = settingHud;
		hud.HighScore_Hud = highScoreHud;
		hud.SaveMe_Hud = saveMeHud;
		hud.Game_Daily_Hud = dailyHud;
		hud.Game_Rateit_Hud = rateHud;
		hud.Leaderboard_Hud = leaderboardHud;
		// The wheel is created here, inactive, as Anchor's last child.
		hud.Wheel_of_Fortune = Go("Wheel_Of_Fortune", anchor, false);

		// Main menu.
		Menu_Click_Manager menu = menuHud.AddComponent<Menu_Click_Manager>();
		menu.Anchor = anchor.transform;
		menu.Glasses = Go("Glasses", menuCharacter);
		menu.CharacterRend = menuCharacter.AddComponent<MeshRenderer>();
		// The menu's material order is Tyaga, KingGoldchains, T-Raww: entries 0, 2 and 1 of
		// playerMats.
		menu.AllMat = new[] { playerMats[0], playerMats[2], playerMats[1] };
		menu.MainScriptRef = mainScript;
		menu.MovementScriptRef = movement;
		menu.ScoreManagerRef = scoreManager;
		menu.CoinsLabel = Label(menuHud, "CoinsLabel");
		menu.ScoreLabel = Label(menuHud, "ScoreLabel");
		menu.characterName = Sprite(menuHud, "CharacterName");
		menu.GamePauseHUD = pauseHud;
		menu.NoInternetHUD = noInternetHud;
		menu.characAnim = menuCharacter;
		menu.AudiomanagerRef = audio;
		menu.flickerGO = flicker;
		menu.LeaderBoardHUD = leaderboardHud;
		menu.Coin_Shop_HUD = coinShopHud;
		// AddComponent returns the script, so .gameObject returns to the button to add its
		// Animation.
		Go("PlayButton", menuHud).AddComponent<PlayBtn_Script>().gameObject.AddComponent<Animation>();

		// Pause screen, which also shows the missions.
		Game_Pause_Click_Manager pause = pauseHud.AddComponent<Game_Pause_Click_Manager>();
		// The pause screen holds both labels for the daily challenge and the next challenge time.
		pause.PauseHUDDailyChallangeLabel = Label(pauseHud, "DailyChallengeLabel");
		pause.NextChallengeTimeLabel = Label(pauseHud, "NextChallengeTime");
		pause.MainScriptRef = mainScript;
		pause.ScoreManagerRef = scoreManager;
		pause.Setting_HUD = settingHud;
		// Both settings fields refer to the same screen.
		pause.Game_setting_HUD = settingHud;
		pause.Game_Menu_HUD = menuHud;
		pause.Game_Over_HUD = overHud;
		pause.Game_Play_HUD = playHud;
		// Only the PauseButtons row starts active; MissionButtons starts hidden. The home and
		// mission buttons live inside PauseButtons.
		pause.bottomObj1 = Go("PauseButtons", pauseHud);
		pause.bottomObj2 = Go("MissionButtons", pauseHud, false);
		pause.Home_button = Go("HomeButton", pause.bottomObj1);
		pause.Mission_button = Go("MissionButton", pause.bottomObj1);
		pause.AudioManagerRef = audio;
		pause.audioSources = new[] { audio.audioSourceEnvironment, audio.audioSourceInGame };
		pause.flickerGO = flicker;
		play.game_pause_ref = pause;
		// The mission panel lives under the pause screen. The three check sprites start with the
		// unchecked sprite name.
		GameObject missionPanel = Go("Missions", pauseHud);
		missions.FirstMissionLabel = Label(missionPanel, "FirstMission");
		missions.SecondMissionLabel = Label(missionPanel, "SecondMission");
		missions.ThirdMissionLabel = Label(missionPanel, "ThirdMission");
		missions.RewardCoinsLabel = Label(missionPanel, "RewardCoins");
		missions.Check1 = Sprite(missionPanel, "Check1", "GP_TGL_Unchecked");
		missions.Check2 = Sprite(missionPanel, "Check2", "GP_TGL_Unchecked");
		missions.Check3 = Sprite(missionPanel, "Check3", "GP_TGL_Unchecked");
		missions.MissionCount = Label(missionPanel, "MissionCount");
		missions.MissionPercentage = Label(missionPanel, "MissionPercentage");
		missions.MissionProgress = Slider(missionPanel, "MissionProgress");
		// This is the same counter label the movement script holds.
		missions.InGameMissionCounter = missionCounter;
		missions.AllMissionDoneScreen = Go("AllMissionDone", missionPanel, false);
		missions.ScoreManagerRef = scoreManager;
		missions.mainScript = mainScript;

		// Save Me and its popups.
		SaveMe_Script saveMe = saveMeHud.AddComponent<SaveMe_Script>();
		// The save-me screen gets its timer, two labels and the screens it moves between.
		saveMe.timerSprite = Sprite(saveMeHud, "Timer");
		saveMe.RequiredSaveMeCoins = Label(saveMeHud, "RequiredRevives");
		saveMe.TotalRevives = Label(saveMeHud, "TotalRevives");
		saveMe.Game_Over_HUD = overHud;
		saveMe.SaveMe_HUD = saveMeHud;
		saveMe.Not_Enough_Revive_HUD = notEnoughReviveHud;
		saveMe.missionRef = missions;

		// Shop.
		Game_Shop_Script shop = shopHud.AddComponent<Game_Shop_Script>();
		// The shop holds references to the screens it can open.
		shop.Main_Menu_HUD = menuHud;
		shop.Game_Over_HUD = overHud;
		shop.Our_Gang_HUD = ourGangHud;
		shop.Not_Enough_Coins_HUD = notEnoughCoinsHud;
		shop.NoInternetHUD = noInternetHud;
		shop.Power_Up_Panel = Go("Power_Up_Panel", shopHud);
		// Of the three shop panels, only Power_Up_Panel starts active. Each panel later gets its
		// own scale tween.
		shop.Starters_Panel = Go("Starters_Panel", shopHud, false);
		shop.Get_Coins_Panel = Go("Get_Coins_Panel", shopHud, false);
		GameObject upgrades = shop.Power_Up_Panel;
		shop.MagnetSlider = Slider(upgrades, "MagnetSlider");
		shop.PogoStickSlider = Slider(upgrades, "PogoStickSlider");
		shop.CopterWingsSlider = Slider(upgrades, "CopterWingsSlider");
		shop.MagnetScoreLabel = Label(upgrades, "MagnetPrice");
		shop.PogoStickScoreLabel = Label(upgrades, "PogoStickPrice");
		shop.CopterWingsScoreLabel = Label(upgrades, "CopterWingsPrice");
		// The three "Maxed" labels are created and then hidden at once, while the tagline objects
		// next to them stay active.
		shop.MagnetTaglineLabel = Label(upgrades, "MagnetMaxed", "Maxed");
		shop.PogoStickTaglineLabel = Label(upgrades, "PogoStickMaxed", "Maxed");
		shop.CopterTaglineLabel = Label(upgrades, "CopterMaxed", "Maxed");
		shop.MagnetTaglineLabel.gameObject.SetActive(false);
		shop.PogoStickTaglineLabel.gameObject.SetActive(false);
		shop.CopterTaglineLabel.gameObject.SetActive(false);
		shop.MagnetTaglineLabel1 = Go("MagnetTagline", upgrades);
		shop.PogoStickTaglineLabel1 = Go("PogoStickTagline", upgrades);
		shop.CopterTaglineLabel1 = Go("CopterTagline", upgrades);
		shop.MagnetDeductBtn = Button(upgrades, "MagnetBuy");
		shop.PogoStickDeductBtn = Button(upgrades, "PogoStickBuy");
		shop.CopterDeductBtn = Button(upgrades, "CopterBuy");
		shop.UnlockAllButton = Button(upgrades, "UnlockAll");
		shop.PowerUpCoinLabel = Label(upgrades, "Coins");
		shop.PowerUpPFX = Go("PowerUpPFX", upgrades, false);
		// All three panels have a child named Coins, so a path must include the panel, as in
		// Anchor/Game_shop_HUD/Starters_Panel/Coins.
		shop.StartersCoinLabel = Label(shop.Starters_Panel, "Coins");
		shop.dynamicReviveLabel1 = Label(shop.Starters_Panel, "Pack10");
		shop.dynamicReviveLabel2 = Label(shop.Starters_Panel, "Pack40");
		shop.dynamicReviveLabel3 = Label(shop.Starters_Panel, "Pack80");
		shop.dynamicReviveLabel4 = Label(shop.Starters_Panel, "Pack150");
		shop.CoinsLabel = Label(shop.Get_Coins_Panel, "Coins");
		shop.CoinTaglineLabel = Label(shop.Get_Coins_Panel, "CoinTagline");
		shop.FaceBookLabel = Label(shop.Get_Coins_Panel, "FaceBookLabel");
		// Button returns the UIButton, so .gameObject keeps the button object. The Facebook button
		// also gets a UISprite.
		shop.Facebook_BTN = Button(shop.Get_Coins_Panel, "FacebookLike").gameObject;
		shop.Facebook_BTN.AddComponent<UISprite>();
		shop.BtnVideoWatch = Button(shop.Get_Coins_Panel, "WatchVideo").gameObject;
		shop.BtnLogOn = Button(shop.Get_Coins_Panel, "PartnerSite").gameObject;
		shop.PileofCoins = Go("PileofCoins", shop.Get_Coins_Panel);
		shop.Sackofcoins = Go("Sackofcoins", shop.Get_Coins_Panel);
		shop.Bucketofcoins = Go("Bucketofcoins", shop.Get_Coins_Panel);
		shop.Handfulofcoins = Go("Handfulofcoins", shop.Get_Coins_Panel);
		shop.Congrats_HUD = Go("Congrats_HUD", shopHud, false);
		shop.facebookcoins = Go("FacebookCoins", shop.Congrats_HUD, false);
		shop.powerupTween = upgrades.AddComponent<TweenScale>();
		shop.reviveTween = shop.Starters_Panel.AddComponent<TweenScale>();
		shop.offerTween = shop.Get_Coins_Panel.AddComponent<TweenScale>();
		// The shop's item list is left empty.
		shop.Items = new Transform[0];
		GameObject upgradeList = Go("UpgradeList", upgrades);
		// The upgrade list gets five bar sprites, an icon, two labels and a progress slider.
		List_Click_Manager list = upgradeList.AddComponent<List_Click_Manager>();
		list.Item_1_bar = Sprite(upgradeList, "Item1Bar");
		list.Item_2_bar = Sprite(upgradeList, "Item2Bar");
		list.Item_3_bar = Sprite(upgradeList, "Item3Bar");
		list.Item_4_bar = Sprite(upgradeList, "Item4Bar");
		list.Item_5_bar = Sprite(upgradeList, "Item5Bar");
		list.Icon = Sprite(upgradeList, "Icon");
		list.Red_Lbl = Label(upgradeList, "RedLabel");
		list.Yellow_Lbl = Label(upgradeList, "YellowLabel");
		list.Progress_bar = Slider(upgradeList, "Progress");

		// The not-enough-coins popup points back to the shop, its own screen, the character
		// screen, the upgrade panel and the coin shop.
		Not_Enough_Coins_HUD notEnoughCoins = notEnoughCoinsHud.AddComponent<Not_Enough_Coins_HUD>();
		notEnoughCoins.Shop_HUD = shopHud;
		notEnoughCoins.Not_EnoughCoins_HUD = notEnoughCoinsHud;
		notEnoughCoins.Our_Gang_HUD = ourGangHud;
		notEnoughCoins.PowerUP = shop.Power_Up_Panel;
		notEnoughCoins.Coins = coinShopHud;
		Not_Enough_Revive_HUD notEnoughRevive = notEnoughReviveHud.AddComponent<Not_Enough_Revive_HUD>();
		notEnoughRevive.GameShop_HUD = shopHud;
		notEnoughRevive.Upgradepanel = shop.Power_Up_Panel;
		notEnoughRevive.RevivePanel = shop.Starters_Panel;
		// Despite its name, this field points at the revive popup itself.
		notEnoughRevive.Not_EnoughCoins_HUD = notEnoughReviveHud;
		notEnoughRevive.gameshopScript = shop;

		// Characters.
		Our_Gang_Script gang = ourGangHud.AddComponent<Our_Gang_Script>();
		gang.Game_Menu_HUD = menuHud;
		gang.Main_Menu_HUD = menuHud;
		gang.Coin_Shop_HUD = coinShopHud;
		gang.characAnim = menuCharacter;
		gang.Not_EnoughCoins_HUD = notEnoughCoinsHud;
		gang.Our_Gang_HUD = ourGangHud;
		gang.Game_Over_HUD = overHud;
		gang.Shop_HUD = shopHud;
		gang.Character = character;
		gang.playerMat = playerMats;
		gang.flickerGO = flicker;
		// The character scroll view carries the panel that the drag script moves and a spring
		// panel.
		GameObject scrollView = Go("ScrollView", ourGangHud);
		UIPanel panel = scrollView.AddComponent<UIPanel>();
		scrollView.AddComponent<SpringPanel>();
		GameObject[] elements = new GameObject[3];
		string[] heroes = { "Tyaga", "TRaww", "KingGoldchains" };
		// Three pages, one per hero. Each page holds MidElementN with three hidden state children:
		// NotEnoughCoins, Confirm and Selected.
		for (int i = 0; i < 3; i++)
		{
			GameObject page = Go(heroes[i] + "Page", scrollView);
			elements[i] = Go("MidElement" + (i + 1), page);
			Go("NotEnoughCoins", elements[i], false);
			Go("Confirm", elements[i], false);
			Go("Selected", elements[i], false);
		}
		gang.MidElement1 = elements[0];
		gang.MidElement2 = elements[1];
		gang.MidElement3 = elements[2];
		// elements[i].transform.parent is the page, so these widgets sit beside the mid element,
		// not inside it. Every page has a child named SelectLabel; the second page's button sprite
		// is named TRAWW.
		gang.billyLabel = Label(elements[0].transform.parent.gameObject, "SelectLabel", "SELECT");
		gang.billyColor = Sprite(elements[0].transform.parent.gameObject, "SelectButton", "Chracter_BTN_Yellow");
		gang.WongLabel = Label(elements[1].transform.parent.gameObject, "SelectLabel", "UNLOCK");
		gang.WongColor = Sprite(elements[1].transform.parent.gameObject, "TRAWW", "Chracter_BTN_Yellow");
		gang.coinSprite = Sprite(elements[1].transform.parent.gameObject, "CoinIcon");
		// The price label starts with the text 20000.
		gang.selectLabel = Label(elements[1].transform.parent.gameObject, "Price", "20000");
		gang.purchaseButton = Go("PurchaseButton", elements[1].transform.parent.gameObject);
		gang.t_raww_currencyLabel = Label(gang.purchaseButton, "Currency");
		gang.JaneLabel = Label(elements[2].transform.parent.gameObject, "SelectLabel", "BUY");
		gang.JaneColor = Sprite(elements[2].transform.parent.gameObject, "SelectButton", "Chracter_BTN_Yellow");
		gang.key_goldchain_currencyLabel = Label(elements[2].transform.parent.gameObject, "Currency");
		gang.CoinLabel = Label(ourGangHud, "Coins");
		// The drag script gets the page panel, three page dots, two arrow objects and the three
		// mid elements.
		DragObjectsScript drag = ourGangHud.AddComponent<DragObjectsScript>();
		drag.gamepanel = panel;
		drag.page1 = Sprite(ourGangHud, "Dot1", "Normal_Dot");
		drag.page2 = Sprite(ourGangHud, "Dot2", "Normal_Dot");
		drag.page3 = Sprite(ourGangHud, "Dot3", "Normal_Dot");
		drag.rightArrowBtn = Go("RightArrow", ourGangHud);
		drag.LeftArrowBtn = Go("LeftArrow", ourGangHud);
		drag.MidElement1 = elements[0];
		drag.MidElement2 = elements[1];
		drag.MidElement3 = elements[2];
		// The page-dots script on the menu screen shares the same three dot sprites as the drag
		// script.
		PageDotsScript dots = menuHud.AddComponent<PageDotsScript>();
		dots.OnSpritePage = new[] { drag.page1, drag.page2, drag.page3 };
		dots.characterAnim = menuCharacter;
		dots.ScrollViewObject = scrollView;
		dots.Our_Gang_HUD = ourGangHud;
		dots.MainMenuHUD = menuHud;
		dots.game_Over_HUd = overHud;
		drag.page_dot_ref = dots;

		// Game over.
		Game_Over_Click_Manager over = overHud.AddComponent<Game_Over_Click_Manager>();
		// The game-over screen's character list is left empty.
		over.Characters = new GameObject[0];
		over.Game_Shop_HUD = shopHud;
		over.Setting_HUD = settingHud;
		over.Menu_HUD = menuHud;
		over.Our_Gang_HUD = ourGangHud;
		over.GamePauseHUD = pauseHud;
		over.GamePlay_HUD = playHud;
		over.LeaderBoard_HUD = leaderboardHud;
		over.Our_Gang_ScriptRef = gang;
		over.ScoreManagerRef = scoreManager;
		over.purchaseRef = purchase;
		over.Score_Lbl_Over = Label(overHud, "Score");
		over.Coins_Lbl_Over = Label(overHud, "RunCoins");
		over.CoinLabel = Label(overHud, "Coins");
		over.ScoreLabel = Label(overHud, "BestScore");
		over.bestScoreLabel = Label(overHud, "BestScoreTop");
		over.newHighScoreGO = Go("NewHighScore", overHud, false);
		over.flickerGO = flicker;
		// The friends board's login, scores and loading objects start hidden. The game-over script
		// and the board's data script share them.
		GameObject overBoard = Go("FriendsBoard", overHud);
		over.loginHUD = Go("Login", overBoard, false);
		over.leaderBoard_ScoreHUD = Go("Scores", overBoard, false);
		over.loadingSprite = Go("Loading", overBoard, false);
		over.loginBtn = Go("FBLoginBtn", over.loginHUD);
		over.RetryBtn = Go("RetryBtn", over.loginHUD, false);
		// The data script reuses the game-over login screen, scores, loading object and buttons,
		// and adds its own main-screen variants.
		GameOverFBDataScript overFb = overBoard.AddComponent<GameOverFBDataScript>();
		overFb.logInHUD = over.loginHUD;
		overFb.leaderboard_bull_HUD = over.leaderBoard_ScoreHUD;
		overFb.login_main_HUD = Go("LoginMain", overBoard, false);
		overFb.leaderboard__main_bull_HUD = Go("MainBulls", overBoard, false);
		overFb.leaderboard__main_score_HUD = Go("MainScores", overBoard, false);
		overFb.leaderboard_Mid_HUD = Go("Mid", overBoard, false);
		overFb.loadingGO = over.loadingSprite;
		overFb.loading_ScoreGO = Go("LoadingScores", overBoard, false);
		overFb.loading_BullGO = Go("LoadingBulls", overBoard, false);
		overFb.login_Btn = over.loginBtn;
		overFb.retry_Btn = over.RetryBtn;
		overFb.login_main_Btn = Go("fbLogINButton", overFb.login_main_HUD);
		overFb.retry_mainBtn = Go("RetryMain", overFb.login_main_HUD, false);
		overFb.ScoreMangerRef = scoreManager;

		// Leaderboard.
		LeaderBoard_Script board = leaderboardHud.AddComponent<LeaderBoard_Script>();
		// The leaderboard gets four tab sprites and its data and score references.
		board.Main_Menu_HUD = menuHud;
		board.HighScore = Sprite(leaderboardHud, "HighScoreTab");
		board.BullStats = Sprite(leaderboardHud, "BullStatsTab");
		board.Weekly = Sprite(leaderboardHud, "WeeklyTab");
		board.Daily = Sprite(leaderboardHud, "DailyTab");
		board.highScoreDataRef = highScoreData;
		board.scoremanagerRef = scoreManager;
		board.charcAnim = menuCharacter;
		board.NOINTERNETHUD = noInternetHud;
		board.fbFriendsButton = Button(leaderboardHud, "FriendsTab");
		// The Friends tab starts with its pressed background and Global with its normal one, so
		// Friends appears selected.
		Sprite(board.fbFriendsButton.gameObject, "Background", "Leaderboard_BTN_Friends Pressed");
		Label(board.fbFriendsButton.gameObject, "Label", "Friends");
		board.globalfriendsButton = Button(leaderboardHud, "GlobalTab");
		Sprite(board.globalfriendsButton.gameObject, "Background", "Leaderboard_BTN_Friends Normal");
		Label(board.globalfriendsButton.gameObject, "Label", "Global");
		// The Friends object starts active with its login child. Its list starts hidden, and
		// loginHUD is the same object as loginObj.
		board.fbloginHUD = Go("Friends", leaderboardHud);
		board.loginObj = Go("FBLogin", board.fbloginHUD);
		board.leaderboardObj = Go("FriendsList", board.fbloginHUD, false);
		board.loginHUD = board.loginObj;
		board.loginBtn = Go("LoginButton", board.loginObj);
		board.RetryBtn = Go("RetryButton", board.loginObj, false);
		// The player's own row is a Row inside the friends list.
		board.UserObj = Row(board.leaderboardObj, "Me");
		board.RootGrid = Go("Grid", board.leaderboardObj);
		board.RootGrid.AddComponent<UIGrid>();
		board.leaderBoard_ScoreHUD = board.leaderboardObj;
		board.leaderBoard_MidHUD = Go("Mid", leaderboardHud, false);
		board.loadingSprite = Go("Loading", leaderboardHud, false);
		board.loadingGO = board.loadingSprite;
		// The whole Global tab content starts hidden, including its own hidden Me row and list.
		board.globalLoginHUD = Go("Global", leaderboardHud, false);
		Go("GoogleLogin", board.globalLoginHUD);
		Row(board.globalLoginHUD, "Me").SetActive(false);
		board.globalleaderboardObj = Go("GlobalList", board.globalLoginHUD, false);
		board.GlobalRootGrid = Go("Grid", board.globalleaderboardObj);
		board.GlobalRootGrid.AddComponent<UIGrid>();
		// The two row templates go under the prefab root, so they stay out of the scene.
		board.prefab = Row(prefabs, "FriendRow");
		board.globalPrefab = Row(prefabs, "GlobalRow");
		// The high-score screen links to the menu and the leaderboard.
		HighScore_Script highScore = highScoreHud.AddComponent<HighScore_Script>();
		highScore.Main_Menu_HUD = menuHud;
		highScore.LeaderBoard = leaderboardHud;

		// Daily challenge screen.
		DailyChallengeScript daily = dailyHud.AddComponent<DailyChallengeScript>();
		// The daily screen starts on Daily_Panel; Missions_Panel is hidden.
		daily.MainMenu = menuHud;
		daily.Daily_Panel = Go("Daily_Panel", dailyHud);
		daily.Missions_Panel = Go("Missions_Panel", dailyHud, false);
		daily.DailyChallengeMissionLabel = Label(daily.Daily_Panel, "Word");
		daily.DailyCoinLabel = Label(daily.Daily_Panel, "Coins");
		daily.NextChallengeTimeLabel = Label(daily.Daily_Panel, "NextChallenge");
		// The tab sprites start as selected for Daily and unselected for Missions.
		daily.Daily_Sprite = Sprite(dailyHud, "DailyTab", "MI_BTN_Selected");
		daily.Missions_Sprite = Sprite(dailyHud, "MissionsTab", "MI_BTN_Unselected");
		// Each weekday has a mark sprite and a short label under Week, Monday through Sunday.
		GameObject week = Go("Week", daily.Daily_Panel);
		daily.MondayDailyMission = Sprite(week, "MondayMark");
		daily.TuesdayDailyMission = Sprite(week, "TuesdayMark");
		daily.WednesdayDailyMission = Sprite(week, "WednesdayMark");
		daily.ThursdayDailyMission = Sprite(week, "ThursdayMark");
		daily.FridayDailyMission = Sprite(week, "FridayMark");
		daily.SaturdayDailyMission = Sprite(week, "SaturdayMark");
		daily.SundayDailyMission = Sprite(week, "SundayMark");
		daily.MondayLabel = Label(week, "Monday", "Mon");
		daily.TuesdayLabel = Label(week, "Tuesday", "Tue");
		daily.WednesdayLabel = Label(week, "Wednesday", "Wed");
		daily.ThursdayLabel = Label(week, "Thursday", "Thu");
		daily.FridayLabel = Label(week, "Friday", "Fri");
		daily.SaturdayLabel = Label(week, "Saturday", "Sat");
		daily.SundayLabel = Label(week, "Sunday", "Sun");

		// Settings and feedback.
		FeedBackScript feedback = feedbackHud.AddComponent<FeedBackScript>();
		// The feedback screen's Input label is what "type Anchor/FeedBack_HUD/Input TEXT" sets,
		// once that screen is active.
		feedback.feedbackText = Label(feedbackHud, "Input");
		feedback.Game_Setting_HUD = settingHud;
		Setting_Click_Manager settings = settingHud.AddComponent<Setting_Click_Manager>();
		settings.Game_Menu_HUD = menuHud;
		settings.Game_Pause_HUD = pauseHud;
		settings.Game_Over_HUD = overHud;
		settings.FeedBack_HUD = feedbackHud;
		// The settings screen shows sound and vibrate as two sprites.
		settings.SoundCheck = Sprite(settingHud, "Sound");
		settings.VibrateCheck = Sprite(settingHud, "Vibrate");
	}

	/// <summary>A leaderboard row: rank, name, score labels and the picture.</summary>
	static GameObject Row(GameObject parent, string name)
	{
		// Every row has the same four children in this order: Rank, Name and Score labels with
		// empty text, then Picture with a UITexture.
		GameObject row = Go(name, parent);
		Label(row, "Rank");
		Label(row, "Name");
		Label(row, "Score");
		Go("Picture", row).AddComponent<UITexture>();
		return row;
	}
}
