// The puzzle's prefabs as the project's prefab files hold them, without their art: the board's slots and borders, the
// babies (with their animated meshes, recipe bubbles and fly targets), the effects the board loads during play, the
// puzzle's views, the end-of-level dialogs and a level's tutorial with their serialized children and their buttons' targets.
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.UI;
using TMPro;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Belsavel.Start
{
    public static partial class Scenes
    {
        // The animated meshes' frame rate.
        private const int MeshFps = 30;

        private static void RegisterPuzzlePrefabs(AssetMetaInfoDictionaryMessage manifest)
        {
            Blank(manifest, AppTileSlotFactory.PREFAB_NAME).AddComponent<TileSlot>();
            GameObject borderTile = Resources.CreatePrefab("Prefabs/TileBorder");
            borderTile.AddComponent<MeshFilter>().mesh = new Mesh();
            borderTile.AddComponent<MeshRenderer>();
            borderTile.AddComponent<BorderTile>();
            foreach (string text in new[] { "EndGameTextFiveMoves", "EndGameTextNoMatches", "EndGameTextYouWin", "EndGameTextFrozenFrenzy", "InGameTextPraise3", "InGameTextPraise4" })
            {
                // Each leaves after its moment on screen (until then it holds the back button).
                Blank(manifest, "Prefabs/UI/" + text, typeof(RectTransform), typeof(Popup), typeof(DismissViewAfterDelay));
            }
            SetAll(Blank(manifest, "Prefabs/UI/HUDRootView", typeof(RectTransform), typeof(RootView)).AddComponent<HUDView>());
            SetAll(Blank(manifest, "Prefabs/UI/PuzzleRootView", typeof(RectTransform), typeof(RootView)).AddComponent<PuzzleView>());
            PuzzleBoostView boostView = SetAll(Blank(manifest, "Prefabs/UI/PuzzleBoostView", typeof(RectTransform)).AddComponent<PuzzleBoostView>());
            OnClick(boostView, "_boostButton", boostView.BoostPressed);
            // The offer of a boost the player does not own: in the level (with the player's gems and the shop's button) and
            // in the level start dialog.
            foreach (string name in new[] { "BoostInGamePurchaseView", "BoostInGamePurchaseViewLandscape" })
            {
                BoostInGamePurchaseView offer = SetAll(Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform), typeof(Popup)).AddComponent<BoostInGamePurchaseView>());
                OnClick(offer, "PurchaseButton", offer.PurchaseButtonPressed);
                OnClick(offer, "CurrencyButton", offer.CurrencyButtonPressed);
            }
            BoostPreGamePurchaseView preGameOffer = SetAll(Blank(manifest, "Prefabs/UI/BoostPreGamePurchaseView", typeof(RectTransform), typeof(Popup)).AddComponent<BoostPreGamePurchaseView>());
            OnClick(preGameOffer, "PurchaseButton", preGameOffer.PurchaseButtonPressed);
            // The pause dialog (the back button in a level): resume, or quit (a second tap confirms it once a move is made).
            PauseView pause = SetAll(DialogPrefab(manifest, "PauseDialog").AddComponent<PauseView>());
            OnClick(pause, "ResumeButton", pause.ResumeButtonPressed);
            OnClick(pause, "QuitButton", pause.QuitButtonPressed);

            RegisterBabies(manifest);
            RegisterBoardEffects(manifest);
            RegisterLevelEndDialogs(manifest);
            RegisterTutorial(manifest);
        }

        // ---------------------------------------------------------------- babies

        private static void RegisterBabies(AssetMetaInfoDictionaryMessage manifest)
        {
            GameObject baby = Blank(manifest, "Prefabs/Puzzle/Baby");
            BabyView babyView = baby.AddComponent<BabyView>();
            GameObject bubble = BabyParts(babyView);
            Set(babyView, "_recipeBackground", Add<SpriteRenderer>(bubble, "RecipeBackground"));
            Set(babyView, "_plateSprite", Add<SpriteRenderer>(bubble, "PlateSprite"));
            Set(babyView, "_blockedSprite", Add<SpriteRenderer>(bubble, "BlockedSprite"));
            Set(babyView, "_newTag", Child(bubble, "NewTag"));

            BabyParts(Blank(manifest, "Prefabs/Puzzle/GopherBaby").AddComponent<GopherBabyView>());

            // The throne beneath a baby whose recipe is served on a plate; it leaves when the baby is happy.
            Blank(manifest, "Prefabs/Puzzle/classy_prefab", typeof(Animator));
        }

        // A baby's animated mesh, recipe bubble (ingredient, amount) and the point its tiles fly to; returns the bubble.
        private static GameObject BabyParts(MonoBehaviour view)
        {
            Set(view, "_babyAnimation", AnimatedChild(view, "BabyAnimation"));
            GameObject bubble = Child(view.gameObject, "RecipeBubble");
            Set(view, "_recipeBubbleParent", bubble);
            Set(view, "ingredientSpriteRenderer", Add<SpriteRenderer>(bubble, "Ingredient"));
            GameObject amount = Child(bubble, "RecipeAmount");
            Set(view, "_recipeAmountParent", amount);
            Set(view, "_recipeAmount", Add<TextMeshPro>(amount, "Amount"));
            Set(view, "flyTarget", Child(view.gameObject, "FlyTarget"));
            return bubble;
        }

        // An animated mesh on a child of the view, with the renderer the view shows and hides (its _meshRenderer).
        private static S8Mesh AnimatedChild(MonoBehaviour view, string name)
        {
            GameObject animation = Child(view.gameObject, name);
            animation.AddComponent<MeshFilter>();
            Set(view, "_meshRenderer", animation.AddComponent<MeshRenderer>());
            return Mesh(animation, 0);
        }

        // An animated mesh (frames from the native mesh library) on the object, its frame range the whole file when 0.
        private static S8Mesh Mesh(GameObject target, int frames)
        {
            S8Mesh mesh = target.AddComponent<S8Mesh>();
            mesh.fps = MeshFps;
            mesh.endFrame = frames;
            return mesh;
        }

        // ---------------------------------------------------------------- the board's effects

        private static void RegisterBoardEffects(AssetMetaInfoDictionaryMessage manifest)
        {
            // The box the pre-game boosts come out of: plays its frames (a second) once.
            S8Mesh box = Mesh(Blank(manifest, "Prefabs/Puzzle/boost_appear"), MeshFps);
            box.pbinPath = "boost_appear/boost_appear.pbin";
            box.numberOfPlays = 1;
            // The type destroyer's rainbow, over the slot it goes off on.
            Mesh(Blank(manifest, "Prefabs/Puzzle/rainbow_activate"), MeshFps).pbinPath = "rainbow_activate/rainbow_activate.pbin";

            // A line blaster's arms, one a tile colour, flying to the end of the line (no particles, trails or meshes).
            for (int color = 0; color <= (int)Tile.Color.Any; color++)
            {
                BlasterController arm = Blank(manifest, "Prefabs/Puzzle/row_blaster_arm_" + color).AddComponent<BlasterController>();
                Set(arm, "_speed", 20f);
                Set(arm, "_childMeshes", new MeshRenderer[0]);
                Set(arm, "_childParticleSystems", new ParticleSystem[0]);
                Set(arm, "_childTrailSystems", new PigeonCoopToolkit.Effects.Trails.TrailRenderer_Base[0]);
            }

            // A matched tile's image flying to its baby (or to the goal's counter, or into a vortex or a bowl).
            foreach (string flying in new[] { "FlyingTileImage", "FlyingTileImageVortex", "FlyingTileImageBowl" })
            {
                Blank(manifest, "Prefabs/Puzzle/" + flying, typeof(SpriteRenderer));
            }
            // The end-game bonus's trail, on the main canvas; the type destroyer boost's forks, which fade.
            Blank(manifest, "Prefabs/Puzzle/end_game_bonus_trail", typeof(RectTransform));
            Blank(manifest, "Prefabs/Puzzle/boost_fork", typeof(Animator));
            // The gopher on the board, with its animated mesh.
            TilePrimaryPropertyGopherBoardView gopher = Blank(manifest, "Prefabs/Puzzle/Gopher").AddComponent<TilePrimaryPropertyGopherBoardView>();
            Set(gopher, "_animation", AnimatedChild(gopher, "Animation"));
            // A slot's chain (its regions' text) and the pieces it shows towards the sides no chain of its regions joins; a
            // drop target's mark.
            Add<TextMesh>(Blank(manifest, "Prefabs/Puzzle/chain"), "RegionText");
            foreach (string part in new[] { "chain_top", "chain_bottom", "chain_left", "chain_right", "drop_target" })
            {
                Blank(manifest, "Prefabs/Puzzle/" + part);
            }

            // The tiles (the tile prefabs of the game's constants: colours, specials, obstacles; the animated obstacles with
            // their Animator), the board's backgrounds of the regions' day and night, and the particles and pieces the
            // board's animations show.
            foreach (string kind in new[] { "Color", "RowBlaster", "ColumnBlaster", "CrossBlaster", "Bomb" })
            {
                for (int color = (int)Tile.Color.Color1; color <= (int)Tile.Color.Color6; color++)
                {
                    Blank(manifest, "Prefabs/Tiles/Tile" + kind + color);
                }
            }
            foreach (string tile in new[] { "TileTypeDestroyer", "TileNone", "TileColored", "TileSpecial", "TileDropIngredient", "TileDeadweight",
                "TileBreakable", "TileBreakableSpillable", "TileBreakableMining", "TileBreakableMiningRecipe", "TileGopher", "TileFallingObstacle",
                "TileSuperBreakableMining", "TileSuperBreakableMiningRecipe", "TileSuperBreakable", "TileBreakableOrangutan", "TileButterfly" })
            {
                Blank(manifest, "Prefabs/Tiles/" + tile);
            }
            foreach (string tile in new[] { "TileAlarm", "TileVortex", "TileSpreadable", "TileMorph" })
            {
                Blank(manifest, "Prefabs/Tiles/" + tile, typeof(Animator));
            }
            // The special tiles' views: the line blasters' (its lines shown by direction) and the bomb's, each coloured by
            // its material.
            foreach (string special in new[] { "TileBlaster", "TileBomb" })
            {
                GameObject tile = Blank(manifest, "Prefabs/Tiles/" + special);
                Set(tile.AddComponent<TileRenderHandle>(), "meshRender", Child(tile, "Mesh").AddComponent<MeshRenderer>());
                if (special == "TileBlaster")
                {
                    SetAll(tile.AddComponent<TileBlasterLineHelper>());
                }
            }
            for (int region = 1; region <= 2; region++)
            {
                Blank(manifest, "Prefabs/Backgrounds/map_0" + region + "_bg_day");
                Blank(manifest, "Prefabs/Backgrounds/map_0" + region + "_bg_night");
            }
            foreach (string effect in new[] { "bag_clear", "bag_clear_frost", "boost_activated", "boss_target", "chain_break_h", "chain_break_lock",
                "chain_break_v", "clock_ring_particle", "collect_trail_0", "default_damage_particle", "dirt_break", "honey_burst", "match_trail",
                "rainbow_destination_activate", "rainbow_origin_activate", "rainbow_trail", "special_creation", "water_drink_splash", "baby_eat",
                "baby_new", "Baby_zzz", "rainbowTrail", "FlyingPreGameBoost", "boost_spoon", "boost_knife", "x_blast", "jumping_piece", "butterfly",
                "water_activate", "wall_frag_v", "wall_frag_h", "wall_frag_v_1st", "wall_frag_h_1st" })
            {
                Blank(manifest, "Prefabs/Effects/" + effect);
            }
            for (int color = 0; color <= (int)Tile.Color.Any; color++)
            {
                Blank(manifest, "Prefabs/Effects/bomb_explode_" + color);
                Blank(manifest, "Prefabs/Effects/row_blaster_center_" + color);
                Blank(manifest, "Prefabs/Effects/juicebox_" + color);
            }
        }

        // ---------------------------------------------------------------- the end-of-level dialogs

        private static void RegisterLevelEndDialogs(AssetMetaInfoDictionaryMessage manifest)
        {
            LevelWinView win = SetAll(DialogPrefab(manifest, "LevelWinDialog").AddComponent<LevelWinView>());
            OnClick(win, "NextButton", win.OnNextClick);
            OnClick(win, "ReplayButton", win.OnClickReplay);
            OnClick(win, "CloseButton", win.OnClickClose);
            OnClick(win, "_shareSheetButton", win.OnClickShare);
            // A baby won, flying to the collection badge with its star burst.
            LevelWinAnimalCell cell = Blank(manifest, "Prefabs/UI/LevelWinAnimalCell", typeof(RectTransform)).AddComponent<LevelWinAnimalCell>();
            Set(cell, "_tweenController", cell.gameObject.AddComponent<TweenController>());
            Image starBurst = Add<Image>(cell.gameObject, "StarBurst");
            Set(cell, "_starBurstImage", starBurst);
            Set(cell, "_starBurstTweenController", starBurst.gameObject.AddComponent<TweenController>());
            SetAll(cell);

            LevelLoseUpsellView upsell = SetAll(DialogPrefab(manifest, "LevelLoseUpsellDialog").AddComponent<LevelLoseUpsellView>());
            OnClick(upsell, "BuyButton", upsell.BoostButtonPressed);
            OnClick(upsell, "GiveUpButton", upsell.GiveUpButtonPressed);

            LevelLoseView lose = DialogPrefab(manifest, "LevelLoseDialog").AddComponent<LevelLoseView>();
            // The lives, each with its heart's animation.
            GameObject lives = Child(lose.gameObject, "Lives");
            List<Toggle> hearts = new List<Toggle>();
            for (int i = 0; i < 5; i++)
            {
                Toggle life = Add<Toggle>(lives, "Life" + i);
                Add<Animator>(life.gameObject, "Heart");
                hearts.Add(life);
            }
            Set(lose, "_lives", hearts);
            SetAll(lose);
            OnClick(lose, "GiveUpButton", lose.GiveUpButtonPressed);
            OnClick(lose, "ReplayButton", lose.ReplayButtonPressed);
        }

        // ---------------------------------------------------------------- a level's tutorial

        // A step's dialog (over the level start dialog or the level: its header, text and video; a tap closes it) and its
        // arrow (its image) and tooltip (its text), made on the tutorial's object, and spotlight (an image), which goes among
        // the main canvas's views.
        private static void RegisterTutorial(AssetMetaInfoDictionaryMessage manifest)
        {
            Popup popup = Blank(manifest, "Prefabs/UI/TutorialDialog", typeof(RectTransform)).AddComponent<Popup>();
            TutorialDialogView dialog = SetAll(popup.gameObject.AddComponent<TutorialDialogView>());
            Set(dialog, "_videoCtrl", Add<MediaPlayerCtrl>(dialog.gameObject, "_videoCtrl"));
            OnClick(popup, "CloseButton", popup.Hide);
            SetAll(Blank(manifest, "Prefabs/Puzzle/TutorialArrow").AddComponent<TutorialArrow>());
            SetAll(Blank(manifest, "Prefabs/Puzzle/TutorialTooltip", typeof(RectTransform)).AddComponent<TutorialTooltip>());
            // The spotlight's image, with the material its filter sets up.
            GameObject spotlight = Blank(manifest, "Prefabs/Puzzle/TutorialSpotlight", typeof(RectTransform), typeof(TutorialSpotlight));
            spotlight.AddComponent<Image>().material = new Material(Shader.Find("UI/Default"));
        }

        // A dialog prefab of the main view manager.
        private static GameObject DialogPrefab(AssetMetaInfoDictionaryMessage manifest, string name)
        {
            return Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform), typeof(Dialog));
        }

        // A button of the prefab (the view's part of that name, a button where it is an object, else a new child) calling
        // the view's method when clicked, as the prefab file keeps its onClick target.
        private static void OnClick(Component view, string button, UnityAction target)
        {
            UnityEventTools.AddPersistentListener(Pressed(view, button).onClick, target);
        }

        // The same, calling the method with the button itself.
        private static Button OnClick(Component view, string button, UnityAction<Button> target)
        {
            Button pressed = Pressed(view, button);
            UnityEventTools.AddObjectPersistentListener(pressed.onClick, target, pressed);
            return pressed;
        }

        private static Button Pressed(Component view, string button)
        {
            Transform part = view.transform.Find(button);
            Button pressed = part != null ? part.GetComponent<Button>() : null;
            if (pressed == null)
            {
                pressed = part != null ? part.gameObject.AddComponent<Button>() : Add<Button>(view.gameObject, button);
                Add<Text>(pressed.gameObject, "Text");
            }
            return pressed;
        }
    }
}
