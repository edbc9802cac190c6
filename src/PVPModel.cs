/*
 * Runs a two-player turn game on a 5x5 board of tiles. It builds the tiles, lets the players place
 * two pieces each in alternating turns, and then loops through a move phase and a build phase.
 * Start creates the board and launches the placement coroutine. Once placement ends, Update drives
 * ClickPlayer, PlayerMove and PlayerBuild every frame. Each tile's gridScript state records its
 * building height and whether a piece stands there. The highlight methods read that state to fill
 * canActionList with the tiles the selected piece may enter or build on. The moveRound and
 * buildRound flags pass control between phases, and ActionScript.Instance.actor names whose turn
 * it is.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PVPModel : MonoBehaviour
{
    /// <summary>
    /// Inspector references: tooltip shows the current prompt, win is the tween WinGame plays, grid
    /// is the tile prefab that CreatGrid clones 25 times, and Player1 and Player2 are the piece
    /// prefabs used during placement.
    /// </summary>
    public Text tooltip;
    public DOTweenAnimation win;
    public GameObject grid;
    public GameObject Player1;
    public GameObject Player2;

    /// <summary>
    /// The piece currently selected. It holds this object only as a placeholder until the first
    /// selection click.
    /// </summary>
    GameObject actionPlayer;
    /// <summary>
    /// The tile the selected piece stood on when it was picked in a move round. PlayerMove sets
    /// this tile back to its unoccupied height once the piece leaves.
    /// </summary>
    GameObject lastParent;
    /// <summary>
    /// All 25 tiles in creation order. Every highlight scan walks this list.
    /// </summary>
    List<GameObject> gridList;
    List<GameObject> playerList;
    /// <summary>
    /// Tiles currently highlighted as legal targets. PlayerMove and PlayerBuild accept a click only
    /// on a tile in this list.
    /// </summary>
    List<GameObject> canActionList;
    /// <summary>
    /// Handshake with CreatePlayer: CreatAllPlayers clears this before each placement and waits
    /// until CreatePlayer sets it back after a piece has been placed.
    /// </summary>
    bool isCreate;
    /// <summary>
    /// Keeps Update idle until all four pieces are placed.
    /// </summary>
    bool createRound;
    /// <summary>
    /// Phase flags. Both are false while ShowBuildGrid is waiting, so clicks in that gap do
    /// nothing.
    /// </summary>
    bool moveRound;
    bool buildRound;
    /// <summary>
    /// True while a piece is selected and its targets are highlighted.
    /// </summary>
    bool firstClick;
    Vector3 targetPos;
    /// <summary>
    /// The tile material's starting colour, taken from the first tile. Move highlights restore it
    /// because build highlights turn tiles yellow.
    /// </summary>
    Color gridColor;

    void Awake()
    {
        // Created in Awake so the lists exist before Start's CreatGrid fills gridList.
        gridList = new List<GameObject>();
        playerList = new List<GameObject>();
        canActionList = new List<GameObject>();
        // Starts true so the first pass of CreatAllPlayers can begin placement at once.
        isCreate = true;
        createRound = true;
        // True from the start, so the first turn after placement is a move.
        moveRound = true;
        buildRound = false;
        firstClick = false;
        actionPlayer = gameObject;
        targetPos = transform.position;
    }

    void Start()
    {
        // The tiles must exist before placement, because CreatePlayer raycasts against them.
        CreatGrid();
        StartCoroutine(CreatAllPlayers());
    }

    // Update is called once per frame
    void Update()
    {
        // The call order matters on a click. ClickPlayer leaves a highlighted tile alone, so
        // PlayerMove still sees canActionList in the same frame. PlayerBuild cannot react to the
        // click that ended a move, because buildRound is only set later by ShowBuildGrid.
        if (!createRound)
        {
            ClickPlayer();
            PlayerMove();
            PlayerBuild();
        }
    }

    /// <summary>
    /// Polls the mouse every frame until a piece is placed. A click counts only on a tile tagged
    /// "grid" whose state is clearing, so occupied tiles are refused. The prefab matching actor is
    /// spawned as a child of that tile. The tile is then hidden and marked occupied, and isCreate
    /// is set, which ends this loop and lets CreatAllPlayers move on.
    /// </summary>
    IEnumerator CreatePlayer(Actor actor)
    {
        
        while (!isCreate)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            bool isCollider = Physics.Raycast(ray, out var hit);
            if (isCollider && Input.GetMouseButtonDown(0))
            {
                if (hit.transform.tag == "grid" && hit.transform.GetComponent<gridScript>().node == gridState.clearing)
                {
                    if (actor == Actor.Player1)
                    {
                        actor = Actor.Player2;
                        // Places the piece at the tile's x and z, at ground height.
                        targetPos = new Vector3(hit.transform.position.x, 0, hit.transform.position.z);
                        // The piece is made a child of the tile on purpose. ClickPlayer and the
                        // highlight methods read the piece's parent gridScript to get its
                        // coordinates and height.
                        GameObject player = Instantiate(Player1, targetPos, Quaternion.identity, hit.transform);
                        player.transform.localScale = new Vector3(0.35f, 9.5f, 0.35f);
                        playerList.Add(player);
                        hit.transform.GetComponent<MeshRenderer>().enabled = false;
                        hit.transform.GetComponent<gridScript>().node = gridState.playerInClearing;
                        isCreate = true;
                    }
                    else if (actor == Actor.Player2)
                    {
                        actor = Actor.Player1;
                        targetPos = new Vector3(hit.transform.position.x, 0, hit.transform.position.z);
                        GameObject player = Instantiate(Player2, targetPos, Quaternion.identity, hit.transform);
                        player.transform.localScale = new Vector3(0.35f, 9.5f, 0.35f);
                        playerList.Add(player);
                        hit.transform.GetComponent<MeshRenderer>().enabled = false;
                        hit.transform.GetComponent<gridScript>().node = gridState.playerInClearing;
                        isCreate = true;
                    }
                }
            }
            yield return 0;
        }
    }

    /// <summary>
    /// The counter i advances only while isCreate is true. For i = 1..4 the loop clears isCreate,
    /// sets the prompt, starts CreatePlayer (Player1 on odd i, Player2 on even i) and increments i.
    /// Later passes then idle until that placement sets isCreate again. At i = 5 the loop only
    /// increments to 6 and exits. So four pieces are placed, in the order Player1, Player2,
    /// Player1, Player2.
    /// </summary>
    IEnumerator CreatAllPlayers()
    {
        if (createRound)
        {
            for (int i = 1; i < 6;)
            {
                if (isCreate)
                {
                    if (i < 5)
                    {
                        isCreate = false;
                        // The prompt names which player places and whether it is their first or
                        // second piece.
                        switch (i)
                        {
                            case 1:
                                tooltip.text = "玩家一创建第一个角色";
                                break;
                            case 2:
                                tooltip.text = "玩家二创建第一个角色";
                                break;
                            case 3:
                                tooltip.text = "玩家一创建第二个角色";
                                break;
                            case 4:
                                tooltip.text = "玩家二创建第二个角色";
                                break;
                        }
                        StartCoroutine(CreatePlayer(i % 2 == 1 ? Actor.Player1 : Actor.Player2));
                        yield return 0;
                    }
                    i++;
                }
                // Yields once per pass so that waiting for a placement does not block the frame.
                yield return 0;
            }
            // From here on, tiles are visible only while they are highlighted.
            CloseAllGrid();
            tooltip.text = "玩家二移动回合";
            // Player2 moves first. moveRound is still true from Awake.
            ActionScript.Instance.actor = Actor.Player2;
            // Clearing this lets Update start the turn loop.
            createRound = false;
            StopCoroutine(CreatAllPlayers());
        }

    }

    /// <summary>
    /// Selects a piece of the current player during a move or build round. A hit counts as the
    /// player's own piece when its tag equals the enum name of ActionScript.Instance.actor, for
    /// example "Player2" while Player2 acts. Clicking another own piece while one is selected moves
    /// the highlights to the new piece. Clicking any other collider that is not a highlighted tile
    /// cancels the selection.
    /// </summary>
    void ClickPlayer()
    {
        if (moveRound || buildRound)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            bool isCollider = Physics.Raycast(ray, out var hit);
            if (isCollider && Input.GetMouseButtonDown(0))
            {
                if (hit.transform.tag == ActionScript.Instance.actor.ToString())
                {
                    if (!firstClick)
                    {
                        firstClick = true;
                        actionPlayer = hit.transform.gameObject;
                        // The coordinates come from the parent tile, so the piece must stay a
                        // child of the tile it stands on.
                        int coX = hit.transform.parent.GetComponent<gridScript>().coor.X;
                        int coZ = hit.transform.parent.GetComponent<gridScript>().coor.Z;
                        if (moveRound)
                        {
                            // The start tile is remembered only in a move round, since building
                            // does not move the piece.
                            lastParent = hit.transform.parent.gameObject;
                            ShowMoveGrid(coX, coZ);
                        }
                        else if (buildRound)
                        {
                            // No delay is needed here, because no move animation precedes this
                            // highlight.
                            StartCoroutine(ShowBuildGrid(coX, coZ, 0));
                        }
                    }
                    else if (firstClick)
                    {   
                        firstClick = true;
                        // The old highlights are hidden and the list emptied before new ones are
                        // added. Otherwise tiles around the previous piece would stay valid
                        // targets.
                        CloseHighlightGrid();
                        canActionList.Clear();
                        actionPlayer = hit.transform.gameObject;
                        int coX = hit.transform.parent.GetComponent<gridScript>().coor.X;
                        int coZ = hit.transform.parent.GetComponent<gridScript>().coor.Z;
                        if (moveRound)
                        {
                            lastParent = hit.transform.parent.gameObject;
                            ShowMoveGrid(coX, coZ);
                        }
                        else if (buildRound)
                        {
                            StartCoroutine(ShowBuildGrid(coX, coZ, 0));
                        }
                    }

                }
                else if (firstClick && !canActionList.Contains(hit.transform.gameObject))
                {
                    firstClick = false;
                    CloseHighlightGrid();
                    canActionList.Clear();
                }
            }
        }

    }

    /// <summary>
    /// When a highlighted tile is clicked, this starts NewHero.Move and updates the board state at
    /// once, without waiting for the animation. It then schedules the build highlights and hands
    /// over to the build phase.
    /// </summary>
    void PlayerMove()
    {
        if (moveRound)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            bool isCollider = Physics.Raycast(ray, out var hit);
            if (Input.GetMouseButtonDown(0))
            {
                if (isCollider)
                {
                    if (canActionList.Contains(hit.transform.gameObject))
                    {
                        StartCoroutine(actionPlayer.GetComponent<NewHero>().Move(hit.transform.gameObject)); //玩家移动
                        //更新格子状态
                        switch (lastParent.transform.GetComponent<gridScript>().node)
                        {
                            case gridState.playerInClearing:
                                lastParent.transform.GetComponent<gridScript>().node = gridState.clearing;
                                break;
                            case gridState.playerInOneFloor:
                                lastParent.transform.GetComponent<gridScript>().node = gridState.oneFloor;
                                break;
                            case gridState.playerInTwoFloor:
                                lastParent.transform.GetComponent<gridScript>().node = gridState.twoFloor;
                                break;
                            case gridState.playerInThreeFloor:
                                lastParent.transform.GetComponent<gridScript>().node = gridState.threeFloor;
                                break;
                        }
                        // The target tile becomes the occupied version of its height. Highlighted
                        // tiles are never in a playerIn state, so one of these cases applies
                        // unless it is fourFloor, which is never highlighted.
                        switch (hit.transform.GetComponent<gridScript>().node)
                        {
                            case gridState.clearing:
                                hit.transform.GetComponent<gridScript>().node = gridState.playerInClearing;
                                break;
                            case gridState.oneFloor:
                                hit.transform.GetComponent<gridScript>().node = gridState.playerInOneFloor;
                                break;
                            case gridState.twoFloor:
                                hit.transform.GetComponent<gridScript>().node = gridState.playerInTwoFloor;
                                break;
                            case gridState.threeFloor:
                                hit.transform.GetComponent<gridScript>().node = gridState.playerInThreeFloor;
                                break;
                        }
                        
                        // Reparenting is what lets ShowBuildGrid and the next ClickPlayer read the
                        // new tile as the piece's position.
                        actionPlayer.transform.parent = hit.transform; // 更新父物体
                        CloseHighlightGrid();
                        canActionList.Clear();
                        // Build highlights appear after 1.5 seconds. During that gap moveRound and
                        // buildRound are both false, and ShowBuildGrid sets buildRound once it has
                        // filled canActionList.
                        StartCoroutine(ShowBuildGrid(hit.transform.GetComponent<gridScript>().coor.X, hit.transform.GetComponent<gridScript>().coor.Z, 1.5f));
                        moveRound = false;
                        if (ActionScript.Instance.actor == Actor.Player1)
                        {
                            tooltip.text = "玩家一建筑回合";
                        }
                        else if (ActionScript.Instance.actor == Actor.Player2)
                        {
                            tooltip.text = "玩家二建筑回合";
                        }
                        // Win is checked right after the move starts. If it returns true, WinGame
                        // plays the win tween and the turn flags are left as they are.
                        if (actionPlayer.GetComponent<NewHero>().Win())
                        {
                            WinGame();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// When a highlighted tile is clicked, NewHero.Build receives the tile and its state before the
    /// raise, and then the tile goes up one level. threeFloor becomes fourFloor, which matches no
    /// highlight case, so that tile can never be entered or built on again. The turn then passes to
    /// the other player with a fresh move round.
    /// </summary>
    void PlayerBuild()
    {
        if (buildRound)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            bool isCollider = Physics.Raycast(ray, out var hit);
            if (Input.GetMouseButtonDown(0))
            {
                if (isCollider)
                {
                    if (canActionList.Contains(hit.transform.gameObject))
                    {
                        actionPlayer.GetComponent<NewHero>().Build(hit.transform.gameObject, hit.transform.GetComponent<gridScript>().node); //玩家建造
                        switch (hit.transform.GetComponent<gridScript>().node)
                        {
                            case gridState.clearing:
                                hit.transform.GetComponent<gridScript>().node = gridState.oneFloor;
                                break;
                            case gridState.oneFloor:
                                hit.transform.GetComponent<gridScript>().node = gridState.twoFloor;
                                break;
                            case gridState.twoFloor:
                                hit.transform.GetComponent<gridScript>().node = gridState.threeFloor;
                                break;
                            case gridState.threeFloor:
                                hit.transform.GetComponent<gridScript>().node = gridState.fourFloor;
                                break;
                        }
                        CloseHighlightGrid();
                        canActionList.Clear();
                        // Ending the build reopens the move phase for the other side.
                        buildRound = false;
                        moveRound = true;
                        if (ActionScript.Instance.actor == Actor.Player1)
                        {
                            ActionScript.Instance.actor = Actor.Player2;
                            tooltip.text = "玩家二移动回合";
                        }
                        else if (ActionScript.Instance.actor == Actor.Player2)
                        {
                            ActionScript.Instance.actor = Actor.Player1;
                            tooltip.text = "玩家一移动回合";
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lays out 25 tiles row by row. x starts at -3.7 and grows by 1.85 per tile, giving -3.7,
    /// -1.85, 0, 1.85, 3.7. After every fifth tile (i % 5 == 0), x resets and z moves on one row.
    /// Coordinates run from 1 to 5 on both axes. For example, tile i = 7 gets X 2, Z 2 at world
    /// position (-1.85, 0, -1.85).
    /// </summary>
    void CreatGrid()
    {
        float _x = -3.7f;
        float _z = -3.7f;
        int X = 1;
        int Z = 1;
        for (int i = 1; i < 26; i++)
        {
            GameObject _grid = Instantiate(grid);
            _grid.transform.position = new Vector3(_x, 0, _z);
            _grid.GetComponent<gridScript>().coor.X = X;
            _grid.GetComponent<gridScript>().coor.Z = Z;
            gridList.Add(_grid);
            _x += 1.85f;
            X++;
            if (i % 5 == 0)
            {
                _x = -3.7f;
                _z += 1.85f;
                X = 1;
                Z++;
            }
            if (i == 1)
            {
                // Every tile is cloned from the same prefab, so the first tile's colour serves as
                // the neutral highlight colour.
                gridColor = _grid.GetComponent<MeshRenderer>().material.color;
            }
        }
    }

    /// <summary>
    /// Makes every tile visible. CloseAllGrid does the reverse.
    /// </summary>
    void ShowAllGrid()
    {
        foreach (var grid in gridList)
        {
            grid.GetComponent<MeshRenderer>().enabled = true;
        }
    }
    void CloseAllGrid()
    {
        foreach (var grid in gridList)
        {
            grid.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Hides only the highlighted tiles and leaves the list as it is, so callers clear
    /// canActionList afterwards.
    /// </summary>
    void CloseHighlightGrid()
    {
        foreach (var grid in canActionList)
        {
            grid.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Highlights move targets in the 3x3 block around (x, z), meaning tiles whose coordinates
    /// differ by at most 1. Coordinates outside 1..5 match no tile, so a piece at (1,1) is only
    /// checked against (1,1), (1,2), (2,1) and (2,2). The piece's own tile and occupied tiles carry
    /// a playerIn state, match no case, and are skipped. Allowed height depends on the current one:
    /// from the ground up to oneFloor, from one floor up to twoFloor, from two or three floors up
    /// to threeFloor.
    /// </summary>
    void ShowMoveGrid(int x, int z)
    {
        switch (actionPlayer.transform.parent.GetComponent<gridScript>().node) //根据玩家当前所在楼层 显示可以移动的格子
        {
            case gridState.playerInClearing:
                foreach (var grid in gridList)
                {
                    if (x - 1 <= grid.GetComponent<gridScript>().coor.X && grid.GetComponent<gridScript>().coor.X <= x + 1 && z - 1 <= grid.GetComponent<gridScript>().coor.Z && grid.GetComponent<gridScript>().coor.Z <= z + 1)
                    {

                        switch (grid.GetComponent<gridScript>().node)
                        {
                            case gridState.clearing:

                                // The colour is reset because an earlier build highlight may have
                                // left this tile yellow.
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                // Each highlighted tile is lifted and shrunk to sit on top of its
                                // building: y is 0, 0.8, 1.35 or 1.78 for ground, one, two or
                                // three floors, each with its own smaller scale.
                                grid.transform.position = new Vector3(grid.transform.position.x, 0, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(1.4f, 0.05f, 1.4f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.oneFloor:
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0.8f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.84f, 0.025f, 0.72f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                        }
                    }

                }
                break;
            case gridState.playerInOneFloor:
                foreach (var grid in gridList)
                {
                    if (x - 1 <= grid.GetComponent<gridScript>().coor.X && grid.GetComponent<gridScript>().coor.X <= x + 1 && z - 1 <= grid.GetComponent<gridScript>().coor.Z && grid.GetComponent<gridScript>().coor.Z <= z + 1)
                    {
                        switch (grid.GetComponent<gridScript>().node)
                        {
                            case gridState.clearing:
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(1.4f, 0.05f, 1.4f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.oneFloor:
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0.8f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.84f, 0.025f, 0.72f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.twoFloor:
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                grid.transform.position = new Vector3(grid.transform.position.x, 1.35f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.6f, 0.018f, 0.56f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                        }
                    }

                }
                break;
            case gridState.playerInTwoFloor:
            case gridState.playerInThreeFloor:
                foreach (var grid in gridList)
                {
                    if (x - 1 <= grid.GetComponent<gridScript>().coor.X && grid.GetComponent<gridScript>().coor.X <= x + 1 && z - 1 <= grid.GetComponent<gridScript>().coor.Z && grid.GetComponent<gridScript>().coor.Z <= z + 1)
                    {
                        switch (grid.GetComponent<gridScript>().node)
                        {
                            case gridState.clearing:
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(1.4f, 0.05f, 1.4f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.oneFloor:
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0.8f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.84f, 0.025f, 0.72f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.twoFloor:
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                grid.transform.position = new Vector3(grid.transform.position.x, 1.35f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.6f, 0.018f, 0.56f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.threeFloor:
                                grid.GetComponent<MeshRenderer>().material.color = gridColor;
                                grid.transform.position = new Vector3(grid.transform.position.x, 1.78f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.3f, 0.01f, 0.3f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                        }
                    }

                }
                break;
        }
    }
    /// <summary>
    /// Waits time seconds, then marks yellow the buildable tiles in the same 3x3 block, based on
    /// the piece's current height. From the ground: clearing or oneFloor. From one floor: clearing
    /// up to twoFloor. From two floors: oneFloor up to threeFloor. From three floors: twoFloor or
    /// threeFloor. Occupied tiles are skipped.
    /// </summary>
    IEnumerator ShowBuildGrid(int x, int z, float time)
    {
        yield return new WaitForSeconds(time);
        // The parent is read after the wait, so on the move path it is the tile PlayerMove
        // reparented the piece to.
        switch (actionPlayer.transform.parent.GetComponent<gridScript>().node) //根据玩家当前所在楼层 显示可以建造的格子
        {
            case gridState.playerInClearing:
                foreach (var grid in gridList)
                {
                    if (x - 1 <= grid.GetComponent<gridScript>().coor.X && grid.GetComponent<gridScript>().coor.X <= x + 1 && z - 1 <= grid.GetComponent<gridScript>().coor.Z && grid.GetComponent<gridScript>().coor.Z <= z + 1)
                    {
                        switch (grid.GetComponent<gridScript>().node)
                        {
                            case gridState.clearing:

                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(1.4f, 0.05f, 1.4f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.oneFloor:

                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0.8f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.84f, 0.025f, 0.72f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                        }
                    }

                }
                break;
            case gridState.playerInOneFloor:
                foreach (var grid in gridList)
                {
                    if (x - 1 <= grid.GetComponent<gridScript>().coor.X && grid.GetComponent<gridScript>().coor.X <= x + 1 && z - 1 <= grid.GetComponent<gridScript>().coor.Z && grid.GetComponent<gridScript>().coor.Z <= z + 1)
                    {
                        switch (grid.GetComponent<gridScript>().node)
                        {
                            case gridState.clearing:
                                grid.transform.position = new Vector3(grid.transform.position.x, 0, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(1.4f, 0.05f, 1.4f);
                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.oneFloor:
                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0.8f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.84f, 0.025f, 0.72f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.twoFloor:
                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 1.35f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.6f, 0.018f, 0.56f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                        }
                    }

                }
                break;
            case gridState.playerInTwoFloor:
                foreach (var grid in gridList)
                {
                    if (x - 1 <= grid.GetComponent<gridScript>().coor.X && grid.GetComponent<gridScript>().coor.X <= x + 1 && z - 1 <= grid.GetComponent<gridScript>().coor.Z && grid.GetComponent<gridScript>().coor.Z <= z + 1)
                    {
                        switch (grid.GetComponent<gridScript>().node)
                        {
                            case gridState.oneFloor:
                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 0.8f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.84f, 0.025f, 0.72f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.twoFloor:
                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 1.35f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.6f, 0.018f, 0.56f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.threeFloor:
                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 1.78f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.3f, 0.01f, 0.3f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                        }
                    }

                }
                break;
            case gridState.playerInThreeFloor:
                foreach (var grid in gridList)
                {
                    if (x - 1 <= grid.GetComponent<gridScript>().coor.X && grid.GetComponent<gridScript>().coor.X <= x + 1 && z - 1 <= grid.GetComponent<gridScript>().coor.Z && grid.GetComponent<gridScript>().coor.Z <= z + 1)
                    {
                        switch (grid.GetComponent<gridScript>().node)
                        {
                            case gridState.twoFloor:
                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 1.35f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.6f, 0.018f, 0.56f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                            case gridState.threeFloor:
                                grid.GetComponent<MeshRenderer>().material.color = Color.yellow;
                                grid.transform.position = new Vector3(grid.transform.position.x, 1.78f, grid.transform.position.z);
                                grid.transform.localScale = new Vector3(0.3f, 0.01f, 0.3f);
                                canActionList.Add(grid);
                                grid.GetComponent<MeshRenderer>().enabled = true;
                                break;
                        }
                    }

                }
                break;
        }
        // Set only after the highlight list is filled, which is what opens PlayerBuild to clicks.
        buildRound = true;
    }

    /// <summary>
    /// Plays the win tween forward. The turn loop is not stopped here.
    /// </summary>
    public void WinGame()
    {
        win.DOPlayForward();
    }

}
