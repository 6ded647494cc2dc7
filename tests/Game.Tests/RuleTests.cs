/*
 * Checks the game's data-level rules straight against its classes, with no screens involved: CSV
 * splitting and table import, text loading from file URLs, a player's save round trip, water
 * pathfinding on a hex grid, levelling by experience, equipment slot fits and weighted bonus
 * draws. Each test builds its own objects on top of the tables the constructor loads. The two file
 * tests delete the files they write.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClientLogic;
using Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The rules the start jobs and the written classes rest on, with the shipped data tables loaded.
    public class RuleTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so GameRun.Boot runs before each one.
        /// </summary>
        public RuleTests()
        {
            GameRun.Boot();
        }

        [Fact]
        public void CsvLineKeepsListsAndObjectsWhole()
        {
            // Commas split cells only outside quotes, square brackets and braces, so "b,c", the
            // nested list and the object each stay one cell. Quotes are kept in the cell, and the
            // trailing comma yields a final empty cell, six cells in all.
            List<string> cells = JsonImportD.Instance.DoFileToListStr("1,\"a\",\"b,c\",[[1,2],[3,4]],{\"x\":1,\"y\":2},");
            Assert.Equal(new[] { "1", "\"a\"", "\"b,c\"", "[[1,2],[3,4]]", "{\"x\":1,\"y\":2}", "" }, cells);
        }

        [Fact]
        public void FileUrlTextWithoutAByteOrderMarkKeepsItsFirstBytes()
        {
            string file = Path.Combine(Application.persistentDataPath, "rule_test_text.txt");
            // Written without a byte order mark, all four bytes must come back, so no leading
            // bytes may be taken for a mark.
            File.WriteAllText(file, "abcd");
            Assert.Equal("abcd", LoadFileHelper.ReadAllTextByEncoding("file://" + file, System.Text.Encoding.UTF8));
            // UTF8Encoding(true) makes WriteAllText put the three-byte mark first, and the read
            // must strip it and return only "ab".
            File.WriteAllText(file, "ab", new System.Text.UTF8Encoding(true));
            Assert.Equal("ab", LoadFileHelper.ReadAllTextByEncoding("file://" + file, System.Text.Encoding.UTF8));
            File.Delete(file);
        }

        [Fact]
        public void CsvTableReadsTypesAndSkipsCommentAndKeylessRows()
        {
            string name = "rule_test_role.csv";
            string file = Path.Combine(Application.streamingAssetsPath, name);
            // The table layout is a # comment line, a row of column types, a row of quoted column
            // names, then data. The first data row has no ClassID and must be skipped, and the row
            // for 7 leaves Price empty.
            File.WriteAllText(file, "# ships\n"
                + "int,string,list,EnumMyRoleRare,bool,list,int\n"
                + "\"ClassID\",\"Name\",\"EquipGroup\",\"Rare\",\"HandBook\",\"Similar\",\"Price\"\n"
                + ",\"no key\",[[1,1]],BLUE,TRUE,[1],1\n"
                + "7,\"甲\",[[1,2,1001],[2,1,0]],BLUE,TRUE,[3,4],\n"
                + "8,\"乙\",[[1,1]],GREEN,FALSE,[],5\n");
            try
            {
                List<RoleTemplate> rows = JsonImportD.Instance.ReadCsvFileToJsonList<RoleTemplate>(name);
                Assert.Equal(2, rows.Count);
                Assert.Equal(7, rows[0].ClassID);
                Assert.Equal("甲", rows[0].Name);
                // EquipGroup is a list of int arrays, so the second inner list [2,1,0] comes back
                // as the array at index 1.
                Assert.Equal(new[] { 2, 1, 0 }, rows[0].EquipGroup[1]);
                Assert.Equal(MyRoleRare.BLUE, rows[0].Rare);
                Assert.True(rows[0].HandBook);
                Assert.Equal(new[] { 3, 4 }, rows[0].Similar);
                // An empty cell in an int column reads as 0.
                Assert.Equal(0, rows[0].Price);
                Assert.Equal(MyRoleRare.GREEN, rows[1].Rare);
                Assert.False(rows[1].HandBook);
                Assert.Equal(5, rows[1].Price);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveAndLoadKeepPlayerShipsBaggageAndFlags()
        {
            Player player = new Player { Id = 10000, UserName = "主角", AcountName = "keeper", MainChapter = 2, SubChapter = 3 };
            Role main = new Role(new RoleCreateInfo("101", 3, 50)) { Name = "旗舰" };
            main.AddEquipment("1003", 1, 1);
            main.Hp = 70;
            main.RemainderAmmo = 40;
            // The first ship placed in the baggage becomes the main ship and the second a guard,
            // as the single entries of myRoles and myGuardRoles after loading show.
            player.AddRoleToBaggage(main);
            player.AddRoleToBaggage(new Role(new RoleCreateInfo("201", 1, 0)));
            player.myBackupRoles.Add(new Role(new RoleCreateInfo("202", 2, 10)));
            Role routed = new Role(new RoleCreateInfo("102", 1, 0));
            player.myBackupRoles.Add(routed);
            // RoleRoute sends the backup ship to route 4 and takes it out of the backups, which is
            // why only 202 is left among them after loading.
            Assert.True(player.RoleRoute(4, routed));
            player.myRouteTime[4] = 123456789L;
            Equip guns = PropertyD.Instance.CreatePropertyEntity<Equip>(1001);
            guns.Amount = 3;
            player.PlacePropertyToBaggage(guns);
            Item fuel = PropertyD.Instance.CreatePropertyEntity<Item>(3);
            fuel.Amount = 250;
            player.PlacePropertyToBaggage(fuel);
            // Two flags for chapter 2 must end up in a single entry that holds both, 5 and 7, in
            // that order.
            player.AddCombatFlag(2, 5);
            player.AddCombatFlag(2, 7);
            player.AddCombatFlag(3, 1);
            player.AddCompletedEvent(1002);
            player.MyCreatedTime = 637000000000000000L;
            player.MyCompletedWenjuan1 = true;

            // Reads into a fresh Player through Init and the save looked up by account name, the
            // same path the login screen's tests take.
            MyGameSaveD.Instance.SavePlayerData(player);
            MyGameSaveD.Instance.Init();
            Player loaded = new Player();
            MyGameSaveD.Instance.Read<Player>(loaded, MyGameSaveD.Instance.GetMySaveCharacter("keeper"));

            Assert.Equal(new[] { 2, 3 }, new[] { loaded.MainChapter, loaded.SubChapter });
            Role ship = Assert.Single(loaded.myRoles);
            Assert.Equal(new object[] { 101, "旗舰", 3, 50, 70, 40 }, new object[] { ship.Id, ship.Name, ship.Level, ship.Exp, ship.Hp, ship.RemainderAmmo });
            // AddEquipment put equip 1003 in slot index 1, and slot 0 is expected to report two of
            // its equip after loading.
            Assert.Equal(1003, ship.myEquipMents[1].Equip.ClassId);
            Assert.Equal(2, ship.myEquipMents[0].EquipNum);
            // Loaded ships must point back to the player they were read into.
            Assert.Same(loaded, ship.myPlayer);
            Assert.Equal(201, Assert.Single(loaded.myGuardRoles).Id);
            Assert.Equal(202, Assert.Single(loaded.myBackupRoles).Id);
            Assert.Equal(4, Assert.Single(loaded.myRouteRoles).routeId);
            Assert.Equal(123456789L, loaded.myRouteTime[4]);
            Assert.Equal(3, loaded.GetPropertyAmount(1001));
            Assert.Equal(250, loaded.GetPropertyAmount(3));
            Assert.Equal(new[] { 5, 7 }, loaded.combatFlags.Single(f => f.Chapter == 2).Flags);
            Assert.True(loaded.ExitCombatFlag(3, 1));
            Assert.Equal(new[] { 1002 }, loaded.completedEvents);
            Assert.Equal(637000000000000000L, loaded.MyCreatedTime);
            Assert.True(loaded.MyCompletedWenjuan1);
        }

        [Fact]
        public void PathIsCheapestWaterRouteFromDestinationBackWithoutOrigin()
        {
            // A 4-by-2 block of deep water in odd-q layout, each cell costing 1. In odd-q, (0,0)
            // touches (1,0) but not (1,1), so a detour round (1,0) must pass through (0,1), (1,1)
            // and (2,1).
            Dictionary<(int, int), BattleHexagon> grid = new Dictionary<(int, int), BattleHexagon>();
            for (int col = 0; col < 4; col++)
            {
                for (int row = 0; row < 2; row++)
                {
                    BattleHexagon cell = new GameObject("cell").AddComponent<BattleHexagon>();
                    cell.HexGridType = HexGridType.odd_q;
                    cell.OffsetCoord = new Vector2(col, row);
                    cell.GroundType = GroundType.DeepWater;
                    cell.MovementCost = 1;
                    grid[(col, row)] = cell;
                }
            }
            List<Cell> cells = grid.Values.Cast<Cell>().ToList();

            // The path lists the destination first and leaves the origin out: from (0,0) to (2,0)
            // it is (2,0), (1,0).
            Assert.Equal(new Cell[] { grid[(2, 0)], grid[(1, 0)] }, new Player().FindPath(cells, grid[(0, 0)], grid[(2, 0)]));

            // With (1,0) costing 4, the straight route costs 4 + 1 = 5, while (0,1), (1,1), (2,1),
            // (2,0) costs 1 + 1 + 1 + 1 = 4, so the longer route is expected.
            grid[(1, 0)].MovementCost = 4;
            Assert.Equal(new Cell[] { grid[(2, 0)], grid[(2, 1)], grid[(1, 1)], grid[(0, 1)] },
                new Player().FindPath(cells, grid[(0, 0)], grid[(2, 0)]));

            // Turning (1,1) into land closes the detour, so the dearer route through (1,0) is
            // expected again.
            grid[(1, 1)].GroundType = GroundType.Land;
            Assert.Equal(new Cell[] { grid[(2, 0)], grid[(1, 0)] }, new Player().FindPath(cells, grid[(0, 0)], grid[(2, 0)]));

            // A taken destination gives an empty path, not null.
            grid[(2, 0)].IsTaken = true;
            Assert.Empty(new Player().FindPath(cells, grid[(0, 0)], grid[(2, 0)]));
        }

        [Fact]
        public void ExperienceRaisesLevelsByTheLevelTable()
        {
            Role role = new Role(new RoleCreateInfo("101", 1, 0));
            // At level 1, 99 exp leaves the level unchanged. Adding 251 makes 350, which ends at
            // level 3 with 50 left, so levels 1 to 3 take 300 in all.
            role.AddExp(99);
            Assert.Equal(new[] { 1, 99 }, new[] { role.Level, role.Exp });
            role.AddExp(251);
            Assert.Equal(new[] { 3, 50 }, new[] { role.Level, role.Exp });

            Role top = new Role(new RoleCreateInfo("101", 5, 0));
            // From level 5, 5000 exp is expected to end at level 6 with 3400 kept, so 1600 was
            // spent.
            top.AddExp(5000);
            Assert.Equal(new[] { 6, 3400 }, new[] { top.Level, top.Exp });
        }

        [Fact]
        public void EquipFitsOnlyTheSlotsTypes()
        {
            Role role = new Role(new RoleCreateInfo("101", 1, 0));
            Equip twin = PropertyD.Instance.CreatePropertyEntity<Equip>(1003);
            twin.Amount = 1;
            Equip torpedo = PropertyD.Instance.CreatePropertyEntity<Equip>(1002);
            torpedo.Amount = 5;
            // Equip 1003 fits slot 1 but not slot 2, and 1002 does not fit slot 1, so a fit
            // depends on the slot as well as on the equip.
            Assert.True(role.CanEquip(twin, 1));
            Assert.False(role.CanEquip(torpedo, 1));
            Assert.False(role.CanEquip(twin, 2));
        }

        [Fact]
        public void BonusDrawFollowsWeightsAndRanges()
        {
            // An unknown pack name yields null.
            Assert.Null(BonusD.Instance.RandomBonus("no_such_pack", true));
            // With the draw turned off the pack gives a fixed result, here id 1 with 100.
            BonusD.BonusData shown = BonusD.Instance.RandomBonus("stage_1", false);
            Assert.Equal(new[] { 1, 100 }, new[] { shown.id, shown.num });
            Assert.Equal(500, BonusD.Instance.RandomBonus("wenjuan", true).num);

            // Seeding Unity's generator makes the thousand draws repeat on each run. The ranges
            // allow for about half money (id 1) and about a fifth equip 1001.
            UnityEngine.Random.InitState(7);
            List<BonusD.BonusData> draws = Enumerable.Range(0, 1000).Select(i => BonusD.Instance.RandomBonus("stage_1", true)).ToList();
            List<BonusD.BonusData> money = draws.Where(d => d.id == 1).ToList();
            Assert.InRange(money.Count, 430, 570);
            Assert.InRange(draws.Count(d => d.id == 1001 && d.type == BonusType.Equip), 140, 260);
            // Money amounts across the draws must span exactly 100 to 200.
            Assert.Equal(100, money.Min(d => d.num));
            Assert.Equal(200, money.Max(d => d.num));
        }
    }
}
