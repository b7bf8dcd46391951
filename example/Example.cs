// Does the engine's part for the scripts: builds what the scene would hold, then runs frames from
// typed lines. A line lists its keys: left, right, up and down are held, e and space are pressed;
// "name TEXT" types TEXT into the name input. One line is printed after each typed line.
using UnityEngine;

var scene = new Scene();
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(scene.Type(line));

public class Scene
{
    public const float ComputerRange = 1;
    public readonly Vector2 computerAt = new Vector2(2, 0);
    public readonly GameObject player = new("Player"), computer = new("Computer"), range = new("ComputerRange"),
        icon = new("InteractionIcon"), talkingBox = new("TalkingBox"), computerTalking = new("ComputerTalking"),
        playerTalking = new("PlayerTalking"), computerText = new("ComputerText"), playerText = new("PlayerText"),
        nameBox = new("MakeNameBox"), nameInput = new("MakeNameInput");
    public readonly Rigidbody2D body;
    public readonly PlayerScript script;
    bool inRange;

    public Scene()
    {
        body = player.AddComponent<Rigidbody2D>();
        var animator = player.AddComponent<Animator>();
        player.AddComponent<CharacterRenderer>();
        script = player.AddComponent<PlayerScript>();
        computer.AddComponent<SpriteRenderer>();
        range.tag = "ComputerRange";
        range.AddComponent<Collider2D>();
        computerText.AddComponent<TextMesh>();
        playerText.AddComponent<TextMesh>();
        nameInput.AddComponent<TextMesh>();
        icon.SetActive(false);
        talkingBox.SetActive(false);
        nameBox.SetActive(false);

        script.interactionIcon = icon;
        script.animator = animator;
        script.computer = computer;
        script.ComputerSleep = new Sprite { name = "ComputerSleep" };
        script.ComputerActive = new Sprite { name = "ComputerActive" };
        script.talkingBox = talkingBox;
        script.computerTalking = computerTalking;
        script.playerTalking = playerTalking;
        script.computerText = computerText;
        script.playerText = playerText;
        script.makeNameBox = nameBox;
        script.makeNameInput = nameInput;
        player.SendMessage("Start");
    }

    /// <summary>Runs the frames of one typed line: the first with its keys pressed, the second
    /// with them held alone, so that what the first frame starts shows.</summary>
    public string Type(string line)
    {
        var keys = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (line.StartsWith("name "))
        {
            keys = [];
            // As the name input's end-of-edit event, which only a shown name box can raise.
            if (nameBox.activeSelf)
                script.ReadNameInput(nameInput.GetComponent<TextMesh>().text = line[5..]);
        }
        Input.held = new(keys);
        Input.down = new(keys);
        Frame();
        Input.down.Clear();
        Frame();
        return Describe();
    }

    void Frame()
    {
        player.SendMessage("FixedUpdate");
        var position = body.position;
        bool inside = new Vector2(position.x - computerAt.x, position.y - computerAt.y).magnitude < ComputerRange;
        if (inside != inRange)
            player.SendMessage((inRange = inside) ? "OnTriggerEnter2D" : "OnTriggerExit2D", range.GetComponent<Collider2D>());
        player.SendMessage("Update");
    }

    string Describe()
    {
        var talk = !talkingBox.activeSelf ? ""
            : playerTalking.activeSelf ? " | player: " + playerText.GetComponent<TextMesh>().text
            : " | computer: " + computerText.GetComponent<TextMesh>().text;
        return $"at ({body.position.x:0.00}, {body.position.y:0.00}) | {player.GetComponent<Animator>().playing}"
            + $" | icon {(icon.activeSelf ? "on" : "off")} | computer {computer.GetComponent<SpriteRenderer>().sprite?.name ?? "blank"}"
            + $" | name box {(nameBox.activeSelf ? "on" : "off")}{talk.Replace("\n", " ")}";
    }
}
