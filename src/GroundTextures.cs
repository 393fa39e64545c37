public class GroundTextures {

    // Textures/<n> and Textures/g<n> are the background and ground of the menus.
    public static int TexturesNumber = 1;
}
