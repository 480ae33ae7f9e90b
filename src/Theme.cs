/*
 * Switches the scene's color scheme by level. apply_theme reduces the level to its last digit,
 * tells Color_Generator which color behaviour to run, and picks one of four Theme_type palettes.
 * select_common_theme then writes that palette into the shared matter and background materials and
 * into the listed UI images and texts. apply_ship_theme reads the same _theme_type to restyle a
 * ship's shadow light, thrusters, shields, fake light and damage particles, so it must run after
 * apply_theme. Change_journey_theme chains both steps for the ship tagged "ship".
 */
using UnityEngine;
using UnityEngine.UI;

public class Theme : MonoBehaviour
{
    [Header("Dependencies")]
    public Color_Generator _color_gen;
    public Background_Effects _background_effects;
    /// <summary>
    /// Set by apply_theme and read by select_common_theme and apply_ship_theme; it keeps its last
    /// value if apply_theme matches no branch.
    /// </summary>
    public Theme_type _theme_type;


    [Header("Common")]
    public Material matter;
    public Material background;
    public Image[] UI_Images;
    public Text[] UI_Texts;

    [Header("Ship")]
    public Material shadow_normal, shadow_falloff;

    void Start()
    {

    }

    public void apply_theme(int level)
    {
        // Themes repeat every ten levels; e.g. level 13 uses the level 3 branch. C# % keeps the
        // sign, so a negative level matches no branch and the previous _theme_type stays in place.
        level = level % 10;

        if (level == 0)
        {
            _color_gen.same(ColorHSV.GetRGBcolor(190, 1, 1));
            _theme_type = Theme_type.theme1;
        }
        if (level == 1)
        {
            // Indexes Matter_Instantiator.Level_distance with the reduced level, which is always 1
            // in this branch, not with the original level.
            _color_gen.lerp_color(ColorHSV.GetRGBcolor(150, 1, 1), ColorHSV.GetRGBcolor(300, 1, 1), Matter_Instantiator.Level_distance[level]);
            _theme_type = Theme_type.theme2;
        }
        if (level == 2)
        {
            _color_gen.lerp_color_pingpong(ColorHSV.GetRGBcolor(300, 1, 1), ColorHSV.GetRGBcolor(334, 1, 1), 25);
            _theme_type = Theme_type.theme3;
        }
        if (level == 3)
        {
            // With int arguments, Random.Range excludes the upper bound, so the first argument is
            // an integer from 150 to 299 and can differ on every call.
            _color_gen.changing_hue_color(Random.Range(150, 300), .9f, 1, 5);
            _theme_type = Theme_type.theme4;
        }
        if (level == 4)
        {
            _color_gen.lerp_color_pingpong(ColorHSV.GetRGBcolor(200, 1, 1), ColorHSV.GetRGBcolor(100, 1, 1), 20);
            _theme_type = Theme_type.theme1;
        }
        if (level == 5)
        {
            _color_gen.changing_hue_color(Random.Range(150, 300), .5f, 1, 5);
            _theme_type = Theme_type.theme2;
        }
        if (level == 6)
        {
            _color_gen.same(ColorHSV.GetRGBcolor(340, 1, 1));
            _theme_type = Theme_type.theme3;
        }
        if (level == 7)
        {
            _color_gen.same(ColorHSV.GetRGBcolor(350, 1, 1));
            _theme_type = Theme_type.theme1;
        }
        if (level == 8)
        {
            _color_gen.same(ColorHSV.GetRGBcolor(0, 1, 1));
            _theme_type = Theme_type.theme2;
        }
        if (level == 9)
        {
            _color_gen.same(ColorHSV.GetRGBcolor(190, 1, 1));
            _theme_type = Theme_type.theme4;
        }

        // Palettes are shared between levels: theme1 serves 0, 4 and 7; theme2 serves 1, 5 and 8;
        // theme3 serves 2 and 6; theme4 serves 3 and 9.
        select_common_theme();
        _background_effects.change_effect(level);
    }

    void select_common_theme()
    {
        //black_bg
        if (_theme_type == Theme_type.theme1)
        {
            // Shader.Find looks shaders up by name and finds only those included in the build.
            matter.shader = Shader.Find("Unlit/Color");
            matter.color = Color.black;
            background.color = new Color32(40, 40, 40, 255);
            Set_UI_Theme(Color.white);
        }

        if (_theme_type == Theme_type.theme2)
        {
            matter.shader = Shader.Find("Unlit/Color");
            matter.color = new Color32(225, 225, 225, 255);
            background.color = new Color32(75, 75, 75, 255);
            Set_UI_Theme(Color.white);
        }

        if (_theme_type == Theme_type.theme3)
        {
            matter.shader = Shader.Find("Unlit/Color");
            matter.color = Color.black;
            background.color = new Color32(75, 75, 75, 255);
            // theme3 is the only palette that sets the UI black.
            Set_UI_Theme(Color.black);
        }

        //WhiteShaded
        if (_theme_type == Theme_type.theme4)
        {
            // Only theme4 switches matter to the lit Legacy Diffuse shader, so its color depends
            // on scene lighting; it sits on a near-black background.
            matter.shader = Shader.Find("Legacy Shaders/Diffuse");
            matter.color = new Color32(255, 255, 255, 255);
            background.color = new Color32(5, 5, 5, 255);
            Set_UI_Theme(Color.white);
        }
    }

    public void apply_ship_theme(Transform ship)
    {
        // Each of these paths must exist under the ship; a missing child gives null, and the
        // GetComponent calls below then throw a NullReferenceException.
        Transform dynamic_light = ship.Find("Dynamic Light");
        Transform thruster_system = ship.Find("thrusters/thruster System");
        Transform thruster_system_left = ship.Find("thrusters/thruster System left");
        Transform thruster_system_right = ship.Find("thrusters/thruster System right");
        Transform shield = ship.Find("Shield/shield diffuse");
        Transform shield_backup = ship.Find("shield backup");
        Transform damage_particles = ship.Find("Damage particles");

        if (_theme_type == Theme_type.theme1)
        {
            // theme1 is the only palette that uses shadow_falloff, keeps Color_Apply enabled on
            // the light and turns the Fake Light on; every other branch turns the Fake Light off.
            dynamic_light.GetComponent<DynamicLight>().lightMaterial = shadow_falloff;
            dynamic_light.GetComponent<Color_Apply>().enabled = true;

            thruster_system.GetComponent<Color_Apply>().color_override = false;
            thruster_system_left.GetComponent<Color_Apply>().color_override = false;
            thruster_system_right.GetComponent<Color_Apply>().color_override = false;

            shield.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 150);
            shield_backup.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 150);
            ship.FindChild("Fake Light").gameObject.SetActive(true);

            // Damage particles start black in themes 1 and 3 and light gray or white in themes 2
            // and 4, all at alpha 150.
            damage_particles.GetComponent<ParticleSystem>().startColor = new Color32(0, 0, 0, 150);
        }

        if (_theme_type == Theme_type.theme2)
        {
            // shadow_normal is one material shared by themes 2 to 4, so each of those branches
            // sets its color before assigning it.
            shadow_normal.color = new Color32(0, 0, 0, 200);
            dynamic_light.GetComponent<DynamicLight>().lightMaterial = shadow_normal;
            dynamic_light.GetComponent<Color_Apply>().enabled = false;

            Color temp_col = new Color32(255, 255, 255, 200);
            // Themes 2 and 3 set color_override and give all three thrusters ovverride_color:
            // white at alpha 200 here, black at alpha 200 in theme3. Themes 1 and 4 clear the
            // flag.
            thruster_system.GetComponent<Color_Apply>().color_override = true;
            thruster_system_left.GetComponent<Color_Apply>().color_override = true;
            thruster_system_right.GetComponent<Color_Apply>().color_override = true;

            thruster_system.GetComponent<Color_Apply>().ovverride_color = temp_col;
            thruster_system_left.GetComponent<Color_Apply>().ovverride_color = temp_col;
            thruster_system_right.GetComponent<Color_Apply>().ovverride_color = temp_col;

            shield.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 150);
            shield_backup.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 150);

            ship.FindChild("Fake Light").gameObject.SetActive(false);

            damage_particles.GetComponent<ParticleSystem>().startColor = new Color32(250, 250, 250, 150);
        }

        if (_theme_type == Theme_type.theme3)
        {
            shadow_normal.color = new Color32(255, 255, 255, 175);
            dynamic_light.GetComponent<DynamicLight>().lightMaterial = shadow_normal;
            dynamic_light.GetComponent<Color_Apply>().enabled = false;

            Color temp_col = new Color32(0, 0, 0, 200);
            thruster_system.GetComponent<Color_Apply>().color_override = true;
            thruster_system_left.GetComponent<Color_Apply>().color_override = true;
            thruster_system_right.GetComponent<Color_Apply>().color_override = true;

            thruster_system.GetComponent<Color_Apply>().ovverride_color = temp_col;
            thruster_system_left.GetComponent<Color_Apply>().ovverride_color = temp_col;
            thruster_system_right.GetComponent<Color_Apply>().ovverride_color = temp_col;

            // Only theme3 tints the shields black; the other palettes use white at alpha 150.
            shield.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 150);
            shield_backup.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 150);

            ship.FindChild("Fake Light").gameObject.SetActive(false);
            damage_particles.GetComponent<ParticleSystem>().startColor = new Color32(0, 0, 0, 150);
        }

        if (_theme_type == Theme_type.theme4)
        {
            shadow_normal.color = new Color32(200, 200, 200, 25);
            dynamic_light.GetComponent<DynamicLight>().lightMaterial = shadow_normal;
            dynamic_light.GetComponent<Color_Apply>().enabled = false;

            thruster_system.GetComponent<Color_Apply>().color_override = false;
            thruster_system_left.GetComponent<Color_Apply>().color_override = false;
            thruster_system_right.GetComponent<Color_Apply>().color_override = false;

            shield.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 150);
            shield_backup.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 150);
            ship.FindChild("Fake Light").gameObject.SetActive(false);

            damage_particles.GetComponent<ParticleSystem>().startColor = new Color32(225, 225, 225, 150);
        }
    }

    public void Change_journey_theme(int level)
    {
        // apply_theme must run first because apply_ship_theme reads the _theme_type it sets. An
        // object tagged "ship" must exist, or FindGameObjectWithTag returns null and .transform
        // throws.
        apply_theme(level);
        apply_ship_theme(GameObject.FindGameObjectWithTag("ship").transform);
    }

    void Set_UI_Theme(Color color)
    {
        foreach (Image imges in UI_Images)
        {
            // Replaces only RGB; each element keeps its own alpha, so partly transparent UI stays
            // partly transparent across themes.
            imges.color = new Color(color.r, color.g, color.b, imges.color.a);
        }

        foreach (Text texts in UI_Texts)
        {
            texts.color = new Color(color.r, color.g, color.b, texts.color.a);
        }
    }

    public enum Theme_type
    {
        theme1,
        theme2,
        theme3,
        theme4

    }

}
