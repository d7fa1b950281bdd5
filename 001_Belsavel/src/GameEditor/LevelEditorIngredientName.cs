/*
 * Maps level-editor tile and slot-property descriptions to image file names.
 * IngredientNameForAppTileMessage reads the primary property type of an AppTileMessage and passes
 * the matching sub-message field to one per-kind helper. IngredientNameForBasicSlotProperty does
 * the same for slot properties. Special tiles and plates are looked up in dictionaries that are
 * built on first access and kept in static fields; the other kinds use switches or fixed strings.
 * Unhandled cases return null, and the two dispatchers write a Debug.Log line before doing so.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game;

namespace Belsavel.GameEditor {
  public static class LevelEditorIngredientName
  {
    /// <summary>
    /// Backing field for SpecialColumnTileImages. It stays null until the first read fills it.
    /// </summary>
    private static Dictionary<Tile.Color, string> _specialColumnTileImages;
    private static Dictionary<Tile.Color, string> SpecialColumnTileImages {
      get {
        // The table is built once, on first read, and the same dictionary instance is returned
        // from then on. Its keys are the six colors plus None. Any other Tile.Color value makes
        // the indexer in IngredientImageSpecial throw KeyNotFoundException.
        if (_specialColumnTileImages == null) {
          _specialColumnTileImages = new Dictionary<Tile.Color, string>();
          _specialColumnTileImages.Add(Tile.Color.Color1, "editor_recipe_2.png");
          _specialColumnTileImages.Add(Tile.Color.Color2, "editor_recipe_7.png");
          _specialColumnTileImages.Add(Tile.Color.Color3, "editor_recipe_12.png");
          _specialColumnTileImages.Add(Tile.Color.Color4, "editor_recipe_17.png");
          _specialColumnTileImages.Add(Tile.Color.Color5, "editor_recipe_22.png");
          _specialColumnTileImages.Add(Tile.Color.Color6, "editor_recipe_27.png");
          // The None key covers a special tile that has no color, so IngredientImageSpecial still
          // finds an image for it.
          _specialColumnTileImages.Add(Tile.Color.None, "editor_recipe_31.png");
        }
        return _specialColumnTileImages;
      }
    }

    private static Dictionary<Tile.Color, string> _specialRowTileImages;
    /// <summary>
    /// Row-blaster images use the same lazy scheme and the same seven keys as the column table.
    /// </summary>
    public static Dictionary<Tile.Color, string> SpecialRowTileImages {
      get {
        if (_specialRowTileImages == null) {
          _specialRowTileImages = new Dictionary<Tile.Color, string>();
          _specialRowTileImages.Add(Tile.Color.Color1, "editor_recipe_3.png");
          _specialRowTileImages.Add(Tile.Color.Color2, "editor_recipe_8.png");
          _specialRowTileImages.Add(Tile.Color.Color3, "editor_recipe_13.png");
          _specialRowTileImages.Add(Tile.Color.Color4, "editor_recipe_18.png");
          _specialRowTileImages.Add(Tile.Color.Color5, "editor_recipe_23.png");
          _specialRowTileImages.Add(Tile.Color.Color6, "editor_recipe_28.png");
          _specialRowTileImages.Add(Tile.Color.None, "editor_recipe_32.png");
        }
        return _specialRowTileImages;
      }
    }

    private static Dictionary<Tile.Color, string> _specialBombTileImages;
    /// <summary>
    /// Bomb images use the same lazy scheme and the same seven keys as the column table.
    /// </summary>
    public static Dictionary<Tile.Color, string> SpecialBombTileImages {
      get {
        if (_specialBombTileImages == null) {
          _specialBombTileImages = new Dictionary<Tile.Color, string>();
          _specialBombTileImages.Add(Tile.Color.Color1, "editor_recipe_4.png");
          _specialBombTileImages.Add(Tile.Color.Color2, "editor_recipe_9.png");
          _specialBombTileImages.Add(Tile.Color.Color3, "editor_recipe_14.png");
          _specialBombTileImages.Add(Tile.Color.Color4, "editor_recipe_19.png");
          _specialBombTileImages.Add(Tile.Color.Color5, "editor_recipe_24.png");
          _specialBombTileImages.Add(Tile.Color.Color6, "editor_recipe_29.png");
          _specialBombTileImages.Add(Tile.Color.None, "editor_recipe_33.png");
        }
        return _specialBombTileImages;
      }
    }

    private static Dictionary<Tile.Color, string> _specialCrossTileImages;
    /// <summary>
    /// Cross-blaster images use the same lazy scheme and the same seven keys as the column table.
    /// </summary>
    public static Dictionary<Tile.Color, string> SpecialCrossTileImages {
      get {
        if (_specialCrossTileImages == null) {
          _specialCrossTileImages = new Dictionary<Tile.Color, string>();
          _specialCrossTileImages.Add(Tile.Color.Color1, "editor_recipe_5.png");
          _specialCrossTileImages.Add(Tile.Color.Color2, "editor_recipe_10.png");
          _specialCrossTileImages.Add(Tile.Color.Color3, "editor_recipe_15.png");
          _specialCrossTileImages.Add(Tile.Color.Color4, "editor_recipe_20.png");
          _specialCrossTileImages.Add(Tile.Color.Color5, "editor_recipe_25.png");
          _specialCrossTileImages.Add(Tile.Color.Color6, "editor_recipe_30.png");
          _specialCrossTileImages.Add(Tile.Color.None, "editor_recipe_34.png");
        }
        return _specialCrossTileImages;
      }
    }

    /// <summary>
    /// Picks one of the four tables by special type, then indexes it by color. For example, Bomb
    /// with Color3 resolves to SpecialBombTileImages[Color3], which is "editor_recipe_14.png".
    /// TypeDestroyer ignores the color and always gets one image. Any special type not listed
    /// returns null.
    /// </summary>
    public static string IngredientImageSpecial(Tile.Color tileColor, SpecialTileType specialType)
    {
      switch (specialType)
      {
        case SpecialTileType.ColumnBlaster:
          return SpecialColumnTileImages[tileColor];
        case SpecialTileType.RowBlaster:
          return SpecialRowTileImages[tileColor];
        case SpecialTileType.Bomb:
          return SpecialBombTileImages[tileColor];
        case SpecialTileType.CrossBlaster:
          return SpecialCrossTileImages[tileColor];
        case SpecialTileType.TypeDestroyer:
          return "editor_recipe_35.png";
      }
      
      return null;
    }

    /// <summary>
    /// Only Color1 through Color6 have an image here. None, or any other value, returns null,
    /// unlike the morph and vortex helpers, which also map None.
    /// </summary>
    public static string IngredientImageColored(Tile.Color tileColor)
    {
      switch (tileColor)
      {
        case Tile.Color.Color1:
          return "type1_ui.png";
        case Tile.Color.Color2:
          return "type2_ui.png";
        case Tile.Color.Color3:
          return "type3_ui.png";
        case Tile.Color.Color4:
          return "type4_ui.png";
        case Tile.Color.Color5:
          return "type5_ui.png";
        case Tile.Color.Color6:
          return "type6_ui.png";
      }
      
      return null;
    }

    public static string IngredientImageAlarm()
    {
      return "alarm0_ui.png";
    }

    public static string IngredientImageFallingObstacle()
    {
      return "editor_obstacle_13.png";
    }

    public static string IngredientImageSpreadable()
    {
      return "popcorn_ui.png";
    }

    /// <summary>
    /// The eight cases in this switch are the same eight types that IngredientNameForAppTileMessage
    /// sends here, so that path never reaches the null return.
    /// </summary>
    public static string IngredientImageBreakable(TilePrimaryPropertyType tileProperty)
    {
      switch (tileProperty)
      {
        case TilePrimaryPropertyType.Breakable:
          return "breakable1_texture.png";
        case TilePrimaryPropertyType.BreakableMining:
          return "breakable_mining1_texture.png";
        case TilePrimaryPropertyType.BreakableMiningRecipe:
          return "breakable_mining_recipe1_texture.png";
        case TilePrimaryPropertyType.BreakableSpillable:
          return "honey_pot.png";
        case TilePrimaryPropertyType.BreakableOrangutan:
          return "editor_obstacle_49.png";
        case TilePrimaryPropertyType.SuperBreakableMining:
          return "editor_obstacle_38.png";
        case TilePrimaryPropertyType.SuperBreakable:
          return "editor_obstacle_43.png";
        case TilePrimaryPropertyType.SuperBreakableMiningRecipe:
          return "editor_obstacle_46.png";
      }
      
      return null;
    }

    /// <summary>
    /// None has its own image here, alongside the six colors. Any other value returns null.
    /// </summary>
    public static string IngredientImageMorph(Tile.Color tileColor)
    {
      switch (tileColor)
      {
        case Tile.Color.None:
          return "editor_obstacle_30.png";
        case Tile.Color.Color1:
          return "morph_red_ui.png";
        case Tile.Color.Color2:
          return "morph_yellow_ui.png";
        case Tile.Color.Color3:
          return "morph_blue_ui.png";
        case Tile.Color.Color4:
          return "morph_orange_ui.png";
        case Tile.Color.Color5:
          return "morph_green_ui.png";
        case Tile.Color.Color6:
          return "morph_purple_ui.png";
      }
      
      return null;
    }

    /// <summary>
    /// None also maps to an image here, with each of the six colors mapping to its own file.
    /// </summary>
    public static string IngredientImageVortex(Tile.Color color)
    {
      switch (color)
      {
        case Tile.Color.None:
          return "editor_obstacle_28.png";
        case Tile.Color.Color1:
          return "editor_obstacle_22.png";
        case Tile.Color.Color2:
          return "editor_obstacle_23.png";
        case Tile.Color.Color3:
          return "editor_obstacle_24.png";
        case Tile.Color.Color4:
          return "editor_obstacle_25.png";
        case Tile.Color.Color5:
          return "editor_obstacle_26.png";
        case Tile.Color.Color6:
          return "editor_obstacle_27.png";
      }
      
      return null;
    }

    /// <summary>
    /// The raw int fields of the message are cast to the editor enums, and only the sub-message
    /// that matches the primary type is read. For example, type Colored with colored.color cast to
    /// Color2 gives "type2_ui.png". Type Special reads both special.tileColor and
    /// special.specialType.
    /// </summary>
    public static string IngredientNameForAppTileMessage(AppTileMessage message)
    {
      switch ((TilePrimaryPropertyType)message.primary.type)
      {
        case TilePrimaryPropertyType.Colored:
          return IngredientImageColored((Tile.Color)message.primary.colored.color);
        case TilePrimaryPropertyType.Special:
          return IngredientImageSpecial((Tile.Color)message.primary.special.tileColor, (SpecialTileType)message.primary.special.specialType);
        case TilePrimaryPropertyType.Morph:
          return IngredientImageMorph((Tile.Color)message.primary.morph.color);
        case TilePrimaryPropertyType.Vortex:
          return IngredientImageVortex((Tile.Color)message.primary.vortex.color);
        case TilePrimaryPropertyType.BreakableMining:
        case TilePrimaryPropertyType.Breakable:
        case TilePrimaryPropertyType.BreakableSpillable:
        case TilePrimaryPropertyType.BreakableMiningRecipe:
        case TilePrimaryPropertyType.SuperBreakableMiningRecipe:
        case TilePrimaryPropertyType.SuperBreakable:
        case TilePrimaryPropertyType.SuperBreakableMining:
        case TilePrimaryPropertyType.BreakableOrangutan:
          // All breakable variants go to one helper with the type itself, because their image
          // depends only on the type and not on a color.
          return IngredientImageBreakable((TilePrimaryPropertyType)message.primary.type);
        case TilePrimaryPropertyType.Alarm:
          return IngredientImageAlarm();
        case TilePrimaryPropertyType.Spreadable:
          return IngredientImageSpreadable();
        case TilePrimaryPropertyType.FallingObstacle:
          return IngredientImageFallingObstacle();
      }

      // Reached for any primary type without a case. The caller gets null after the log line.
      Debug.Log("Invalid App Tile Message");
      return null;
    }

    private static Dictionary<TileSlotPropertyPlate.PlateType, string> _plateImages;
    /// <summary>
    /// Covers four plate types and uses the same lazy build as the special-tile tables.
    /// IngredientImagePlate indexes it directly, so a plate type outside these four throws
    /// KeyNotFoundException.
    /// </summary>
    public static Dictionary<TileSlotPropertyPlate.PlateType, string> PlateImages {
      get {
        if (_plateImages == null) {
          _plateImages = new Dictionary<TileSlotPropertyPlate.PlateType, string>();
          _plateImages.Add(TileSlotPropertyPlate.PlateType.PlateTypeNormal, "editor_property_10.png");
          _plateImages.Add(TileSlotPropertyPlate.PlateType.PlateTypeSilver, "editor_property_11.png");
          _plateImages.Add(TileSlotPropertyPlate.PlateType.PlateTypeGold, "editor_property_12.png");
          _plateImages.Add(TileSlotPropertyPlate.PlateType.PlateTypeHoliday, "editor_property_13.png");
        }
        return _plateImages;
      }
    }

    public static string IngredientImageButterfly()
    {
      return "editor_property_9.png";
    }

    public static string IngredientImageHoney()
    {
      return "honey_texture.png";
    }

    public static string IngredientImagePlate(TileSlotPropertyPlate.PlateType plateType)
    {
      return PlateImages[plateType];
    }

    public static string IngredientImageTrapped()
    {
      return "trapped1_texture.png";
    }

    /// <summary>
    /// Only WallTop and WallRight have images. Any other slot property type returns null.
    /// </summary>
    public static string IngredientImageWall(TileSlotPropertyType slotPropertyType)
    {
      switch (slotPropertyType)
      {
        case TileSlotPropertyType.WallTop:
          return "editor_property_0.png";
        case TileSlotPropertyType.WallRight:
          return "editor_property_3.png";
      }

      return null;
    }

    /// <summary>
    /// Sends the two wall types to IngredientImageWall and gives butterfly, honey and trapped their
    /// fixed images. Any other slot property type is logged and returns null. Plates are not looked
    /// up here, because their image comes from IngredientImagePlate, which needs a plate type.
    /// </summary>
    public static string IngredientNameForBasicSlotProperty(TileSlotPropertyType slotPropertyType)
    {
      switch (slotPropertyType)
      {
        case TileSlotPropertyType.WallTop:
        case TileSlotPropertyType.WallRight:
          return IngredientImageWall(slotPropertyType);
        case TileSlotPropertyType.Butterfly:
          return IngredientImageButterfly();
        case TileSlotPropertyType.Honey:
          return IngredientImageHoney();
        case TileSlotPropertyType.Trapped:
          return IngredientImageTrapped();
      }

      Debug.Log("Invalid Slot Property");
      return null;
    }
  }
}
