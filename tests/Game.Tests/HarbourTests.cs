/*
 * Drives the harbour screens as a player would, by clicking and typing on named UI paths through
 * Host, then checking both the visible texts and the player's data. Each test begins with
 * GameRun.LogIn, which boots a fresh engine with a new empty data folder. Tests that check saving
 * boot again on the same folder with LogInAgain and read the values back. The player is always
 * read through Global.MeManager1, which each boot replaces, and money, fuel, ammo and steel are
 * compared by property class id (1, 3, 4 and 5).
 */
using System;
using System.Linq;
using ClientLogic;
using Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The harbour's screens: settings, instructions, handbook, warehouse and store, shop, supply routes.
    public class HarbourTests
    {
        /// <summary>
        /// Path prefix of the first row in a looping scroll list; the shop, route and formation
        /// screens all use it to reach their first entry.
        /// </summary>
        private const string Row = "loopVerticalScrollRect/Content/0/Item0/";

        /// <summary>
        /// Checks that the path exists before reading its Text component, so a missing widget fails
        /// on the assertion and not with a null reference.
        /// </summary>
        private static string Text(string path)
        {
            GameObject go = Host.FindPath(path);
            Assert.NotNull(go);
            return go.GetComponent<Text>().text;
        }

        /// <summary>
        /// Unlike Text, this does not check the path first, so a missing toggle fails with a null
        /// reference.
        /// </summary>
        private static bool IsOn(string path)
        {
            return Host.FindPath(path).GetComponent<Toggle>().isOn;
        }

        /// <summary>
        /// A property, not a cached field, because every boot puts a new MeManager into
        /// Global.MeManager1; a stored Player would still point at the previous run.
        /// </summary>
        private static Player Me { get { return Global.MeManager1.Player; } }

        private static int Amount(int classId) { return Me.GetPropertyAmount(classId); }

        // Starts the game again on the same saves and logs the same account in.
        private static void LogInAgain(string name)
        {
            // Passing the current DataPath makes the second boot find the saves from the first run
            // instead of a new empty folder.
            GameRun.Boot(GameRun.DataPath);
            GameRun.Type("myInputField", name);
            GameRun.Click("logintBtn");
        }

        // A confirmation box ignores clicks in the first 10 frames after it is filled.
        private static void Confirm()
        {
            // The ten frames get past the box's click-blocking window; GameRun.Click then runs
            // five more frames after the click.
            Host.Frames(10);
            GameRun.Click("Confirmation(Clone)/mySureBtn");
        }

        /// <summary>
        /// Buys the first ship in the shop (ship 102 at 1000 money, as
        /// BuyingAShipPaysItsPriceAndIsSaved shows) and goes back to the harbour, leaving it as a
        /// backup ship.
        /// </summary>
        private static void BuyShip()
        {
            GameRun.Click("OpenShopGuiBtn");
            GameRun.Click("MyShopRole(Clone)/" + Row + "myBackGround/myBuyBtn");
            Confirm();
            GameRun.Click("MyShopRole(Clone)/myReturnBtn");
        }

        private static void SendShipOnRoute()
        {
            // A route will not start without an escort, as StartingARouteIsShownAndSaved shows, so
            // a ship is bought first and then put on the first route.
            BuyShip();
            GameRun.Click("OpenAutoBtn");
            GameRun.Click("myStart");
            GameRun.Click("RouteFormation(Clone)/" + Row + "myBackgroundBtn");
            GameRun.Click("myStartBtn");
        }

        [Fact]
        public void SettingsAreKeptInTheirKeysAndTakeEffect()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenSettingBtn");
            // One click each flips these toggles from their starting state; the checks below show
            // the effect of every one.
            foreach (string toggle in new[] { "HalfAutoToggle", "MoveToggle", "ModelToggle", "AttackCheckToggle", "ShowHpToggle",
                "ShowNameToggle", "ShowTypeToggle", "DisPlaySound", "DisPlayMusic", "FrameLock" })
            {
                GameRun.Click(toggle);
            }
            // Choosing half-auto turns the manual toggle off, so the play-mode toggles act as one
            // group.
            Assert.False(IsOn("ManualToggle"));
            ClientSetting setting = DataManager.getInstance().ClientSeting;
            Assert.Equal(PlayMode.HalfAuto, setting.PlayMode);
            Assert.False(setting.IsDoubleConfirm());
            Assert.False(setting.UseModel());
            // After their toggles are clicked, the four display flags add up to 0.
            Assert.Equal(0, setting.attackCheck + setting.showShipHp + setting.showShipName + setting.showShipType);
            Assert.True(setting.DisplaySound && setting.DisplayMusic);
            // With the frame lock on, the target frame rate is 30.
            Assert.Equal(30, Application.targetFrameRate);
            // Per-account settings are stored under keys that begin with the account name, here
            // "captain" followed by the setting's name.
            Assert.Equal(1, PlayerPrefs.GetInt("captainplayMode"));
            Assert.Equal("no", PlayerPrefs.GetString("captainuseModel"));

            // After a restart on the same saves, the frame rate and the toggle states are read
            // back from those keys.
            LogInAgain("captain");
            Assert.Equal(30, Application.targetFrameRate);
            GameRun.Click("OpenSettingBtn");
            Assert.True(IsOn("HalfAutoToggle"));
            Assert.False(IsOn("MoveToggle") || IsOn("ModelToggle") || IsOn("AttackCheckToggle") || IsOn("ShowHpToggle"));
            Assert.True(IsOn("DisPlaySound") && IsOn("DisPlayMusic") && IsOn("FrameLock"));
        }

        [Fact]
        public void InstructionsShowTheChosenHeads()
        {
            GameRun.LogIn("captain");
            GameRun.Click("myInstructionsBtn");
            Assert.Equal("指挥舰队出击作战，击沉敌舰获得资源与装备。", Text("myInstructionText"));
            // Picks the fifth entry in the instruction list; its heading labels change, and
            // clicking Head1 shows that heading's text.
            GameRun.Click("loopVerticalScrollRect/Content/4/Item0/myBackGround");
            Assert.Equal("改造", Text("Head2/Label"));
            GameRun.Click("Head1");
            Assert.Equal("调整出击舰队的成员。", Text("myInstructionText"));
        }

        [Fact]
        public void HandbookListsAndFiltersShipTypes()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenHandBookBtn");
            // Counts the ship types owned out of all the ship types in the handbook.
            Assert.Equal("2/4", Text("myHandBookOwn"));
            Assert.Equal("疾风号", Text("Item3/myNameText"));
            GameRun.Click("MySelectBtn");
            // Filtering by the C-rarity toggle leaves two ship types, so no third row exists.
            GameRun.Click("myToggleRareC");
            GameRun.Click("mySureBtn");
            Assert.Equal("海燕号", Text("Item0/myNameText"));
            Assert.Equal("疾风号", Text("Item1/myNameText"));
            Assert.Null(Host.FindPath("Item2"));
        }

        [Fact]
        public void ShipCardShowsItsDefaultEquipment()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenHandBookBtn");
            // Opens the first handbook ship's card, whose first slot lists its default gun and how
            // many it carries.
            GameRun.Click("Item0");
            Assert.Equal("远航号", Text("HandBookInfo(Clone)/myNameText"));
            Assert.Equal("生命 120", Text("HandBookInfo(Clone)/myHpText"));
            Assert.Equal("单装主炮", Text("Slot0/myNameText"));
            Assert.Equal("×2", Text("Slot0/myNumText"));
            GameRun.Click("Slot0/myEquipBtn");
            Assert.Equal("射程 1~3", Text("EquipInfo(Clone)/MyWeaponGameObject/myShotRangeText"));
        }

        [Fact]
        public void WarehouseListsAndSortsEquipment()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenEquipGuiBtn");
            Assert.Equal("库存装备种类 2", Text("myEquipNum"));
            // Each click on the stock toggle flips the sort order, so the first row changes
            // between the two kinds of equipment.
            GameRun.Click("myToggleStock");
            Assert.Equal("单装主炮", Text("Item0/myBackGround/myNameText"));
            GameRun.Click("myToggleStock");
            Assert.Equal("鱼雷发射管", Text("Item0/myBackGround/myNameText"));
            Assert.Equal("4", Text("Item1/myBackGround/myNumText"));
        }

        [Fact]
        public void EquipmentWithoutRecyclingOpensItsInfo()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenEquipGuiBtn");
            Assert.Equal("鱼雷发射管", Text("Item0/myBackGround/myNameText"));
            GameRun.Click("Item0/myBackGround");
            Assert.Equal("鱼雷发射管", Text("EquipInfo(Clone)/myNameText"));
            Assert.Equal("攻击 16", Text("EquipInfo(Clone)/MyWeaponGameObject/myAttackText"));
            // Without the stock toggle, clicking a row only opens the info panel and not the
            // recycle panel.
            Assert.Null(Host.FindPath("EquipRecycle(Clone)"));
        }

        [Fact]
        public void RecyclingEquipmentPaysResourcesAndIsSaved()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenEquipGuiBtn");
            GameRun.Click("myToggleStock");
            GameRun.Click("Item0/myBackGround");
            // Each add-click starts at 1, so two clicks give 3; with 4 in stock, 1 is left.
            GameRun.Click("myBtnAddAmount");
            GameRun.Click("myBtnAddAmount");
            Assert.Equal("数量: 3", Text("myEquipAmount"));
            Assert.Equal("剩余数量: 1", Text("myEquipSurplusAmount"));
            Assert.Equal("150", Text("myItem1Amount"));
            GameRun.Click("myRecycleAmount");
            // Recycling 3 pays 50 money, 5 fuel, 10 ammo and 10 steel for each piece, so the
            // starting 10000/2000/2000/2000 become 10150/2015/2030/2030.
            Assert.Equal("获得金钱150\n获得燃油15\n获得弹药30\n获得钢铁30\n", Text("myNotifyText"));
            Assert.Equal(1, Amount(1001));
            Assert.Equal(new[] { 10150, 2015, 2030, 2030 }, new[] { Amount(1), Amount(3), Amount(4), Amount(5) });
            GameRun.Click("MyEquip(Clone)/myReturnBtn");

            // After a restart the remaining stack and the money are read back from the saves.
            LogInAgain("captain");
            Assert.Equal(1, Amount(1001));
            Assert.Equal(10150, Amount(1));
        }

        [Fact]
        public void ItemStoreListsAndRecyclesItems()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenEquipGuiBtn");
            GameRun.Click("myToggleStock");
            GameRun.Click("Item0/myBackGround");
            GameRun.Click("myStoreBtn");
            Assert.Equal("库存物品数:1", Text("MyStoreNum"));
            Assert.Equal("补给箱", Text("Item0/myBackGround/myNameText"));
            GameRun.Click("Item0/myBackGround");
            Assert.DoesNotContain("重量", Host.Show());
            // On a new item the amount starts at 1, and subtracting wraps it round to the stack
            // size, 3.
            GameRun.Click("myBtnSubAmount");
            Assert.Equal("数量: 3", Text("myEquipAmount"));
            GameRun.Click("myRecycleAmount");
            Assert.Equal("库存物品数:0", Text("MyStoreNum"));
            Assert.Equal(0, Amount(101));
            // Recycling the 3 supply boxes adds 300 money, 100 for each box.
            Assert.Equal(10300, Amount(1));
        }

        [Fact]
        public void ShopTabsSwitchAndTheLastOneOpensAgain()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenShopGuiBtn");
            Assert.Equal("库存舰船数 1", Text("MyShopRoleNum"));
            // Switching to the equipment tab clears IsShopRole, and reopening the shop opens the
            // tab that was used last.
            GameRun.Click("MyShopRole(Clone)/myEquipBtn");
            Assert.Equal("库存装备种类 1", Text("MyShopEquipNum"));
            Assert.False(Me.IsShopRole);
            GameRun.Click("MyShopEquip(Clone)/myReturnBtn");
            GameRun.Click("OpenShopGuiBtn");
            Assert.NotNull(Host.FindPath("MyShopEquipNum"));
            GameRun.Click("MyShopEquip(Clone)/myShopBtn");
            Assert.NotNull(Host.FindPath("MyShopRoleNum"));
            Assert.True(Me.IsShopRole);
        }

        [Fact]
        public void BuyingAShipPaysItsPriceAndIsSaved()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenShopGuiBtn");
            // This is the shop's own row, reached without the MyShopRole(Clone) prefix that
            // BuyShip uses.
            GameRun.Click(Row + "myBackGround/myBuyBtn");
            Assert.Equal("是否花费1000金币购买疾风号？", Text("Confirmation(Clone)/myText"));
            Confirm();
            Assert.Equal("库存舰船数 0", Text("MyShopRoleNum"));
            Assert.Equal("9000", Text("MyShopRole(Clone)/myMoneyText"));
            // Single also checks that exactly one backup ship exists after the purchase.
            Assert.Equal(102, Me.myBackupRoles.Single().Id);
            GameRun.Click("MyShopRole(Clone)/myReturnBtn");

            LogInAgain("captain");
            Assert.Equal(102, Me.myBackupRoles.Single().Id);
            Assert.Equal(9000, Amount(1));
        }

        [Fact]
        public void ShipForSaleCanBePreviewed()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenShopGuiBtn");
            // Clicking the row instead of its buy button only opens the attributes panel, and
            // nothing is bought.
            GameRun.Click(Row + "myBackGround");
            Assert.Equal("疾风号", Text("MyRoleAttrib(Clone)/myNameText"));
            Assert.Empty(Me.myBackupRoles);
        }

        [Fact]
        public void BuyingEquipmentPaysItsPrice()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenShopGuiBtn");
            GameRun.Click("MyShopRole(Clone)/myEquipBtn");
            GameRun.Click(Row + "myBackGround/myBuyBtn");
            // The equipment row's count rises to 1, and the money falls by the 500 price from
            // 10000 to 9500.
            Assert.Equal("1", Text(Row + "myBackGround/myNumText"));
            Assert.Equal("9500", Text("MyShopEquip(Clone)/myMoneyText"));
            Assert.Equal(1, Amount(1003));
        }

        [Fact]
        public void EquipmentForSaleCanBePreviewed()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenShopGuiBtn");
            GameRun.Click("MyShopRole(Clone)/myEquipBtn");
            GameRun.Click(Row + "myBackGround");
            Assert.Equal("双联装主炮", Text("EquipInfo(Clone)/myNameText"));
            Assert.Equal(0, Amount(1003));
        }

        [Fact]
        public void ShopRefusesWhatTheMoneyCannotPay()
        {
            GameRun.LogIn("captain");
            // Spending 9001 of the 10000 leaves 999, less than the 1000 the first ship costs.
            Me.CostItem(PropertyD.CREDIT, 9001, ItemCostSource.BUY);
            GameRun.Click("OpenShopGuiBtn");
            GameRun.Click(Row + "myBackGround/myBuyBtn");
            Confirm();
            Assert.Equal("金钱不足", Text("myNotifyText"));
            Assert.Empty(Me.myBackupRoles);
            GameRun.Click("MyShopRole(Clone)/myEquipBtn");
            // 500 more leaves 499, one short of the 500 equipment price, so this buy needs no
            // confirmation and is refused.
            Me.CostItem(PropertyD.CREDIT, 500, ItemCostSource.BUY);
            GameRun.Click(Row + "myBackGround/myBuyBtn");
            Assert.Equal(0, Amount(1003));
            Assert.Equal(499, Amount(1));

            // Money equal to the price is enough.
            Assert.False(Me.CanBuyRole(102));
            // 499 is still enough for equipment 1001; adding a single coin then brings the money
            // to 500, exactly the price of 1003.
            Assert.True(Me.CanBuyProperty(1001));
            Item coin = PropertyD.Instance.CreatePropertyEntity<Item>(PropertyD.CREDIT);
            coin.Amount = 1;
            Me.PlacePropertyToBaggage(coin);
            Assert.True(Me.CanBuyProperty(1003));
        }

        [Fact]
        public void ASecondRefusalsNoticeStaysForItsOwnTime()
        {
            GameRun.LogIn("captain");
            Me.CostItem(PropertyD.CREDIT, 9001, ItemCostSource.BUY);
            GameRun.Click("OpenShopGuiBtn");
            // The notice's three seconds run on the real clock.
            Engine.Paced = true;
            GameRun.Click(Row + "myBackGround/myBuyBtn");
            Confirm();
            // The second refusal comes 1.5 seconds after the first. After two more seconds, 3.5
            // seconds have passed since the first notice, yet the notice still shows, because the
            // second one starts its own three seconds.
            Host.Wait(1.5f);
            GameRun.Click(Row + "myBackGround/myBuyBtn");
            Confirm();
            Host.Wait(2f);
            Assert.Equal("金钱不足", Text("myNotifyText"));
        }

        [Fact]
        public void RoutesAreListedWithTheirState()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenAutoBtn");
            Assert.Equal("近海运输", Text(Row + "myNameText"));
            // A route that has not started shows no sailing time, only a start button and no
            // finish button.
            Assert.Equal("0小时0分", Text(Row + "myTimeText"));
            Assert.NotNull(Host.FindPath(Row + "myStart"));
            Assert.Null(Host.FindPath(Row + "myFinish"));
        }

        [Fact]
        public void EscortShipsAreAssignedToARouteAndRemoved()
        {
            GameRun.LogIn("captain");
            BuyShip();
            GameRun.Click("OpenAutoBtn");
            GameRun.Click("myStart");
            // Picks the first ship in the formation list, the one just bought; it is counted as
            // type B and is given routeId 1.
            GameRun.Click(Row + "myBackgroundBtn");
            Assert.Equal("疾风号", Text("Team0/myBackgroundBtn/myNameText"));
            Assert.Equal("1", Text("myRoleTypeBCount"));
            Assert.Equal(1, Me.myRouteRoles.Single().routeId);
            // Clicking the assigned ship again removes it from the route and sets its routeId back
            // to -1.
            GameRun.Click("Team0/myBackgroundBtn");
            Assert.Null(Host.FindPath("Team0"));
            Assert.Empty(Me.myRouteRoles);
            Assert.Equal(-1, Me.myBackupRoles.Single().routeId);
        }

        [Fact]
        public void StartingARouteIsShownAndSaved()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenAutoBtn");
            GameRun.Click("myStart");
            // Starting with no escort is refused with a notice, and no start time is recorded.
            GameRun.Click("myStartBtn");
            Assert.Equal("请选择护航舰队", Text("myNotifyText"));
            Assert.Empty(Me.myRouteTime);
            GameRun.Click("RouteFormation(Clone)/myReturnBtn");
            GameRun.Click("RouteList(Clone)/myReturnBtn");

            SendShipOnRoute();
            Assert.NotNull(Host.FindPath(Row + "myFinish"));
            // The route's start time is stored under the route id, 1, and is still there after a
            // restart.
            Assert.True(Me.myRouteTime.ContainsKey(1));

            LogInAgain("captain");
            Assert.True(Me.myRouteTime.ContainsKey(1));
            Assert.Equal(102, Me.myRouteRoles.Single().Id);
        }

        [Fact]
        public void RouteYieldIsCollectedAfterItsTime()
        {
            GameRun.LogIn("captain");
            SendShipOnRoute();
            // The route measures sailing time on the wall clock: start it ten minutes earlier.
            Me.myRouteTime[1] -= TimeSpan.FromMinutes(10).Ticks;
            GameRun.Click("myRefreshBtn");
            Assert.Equal("0小时10分", Text(Row + "myTimeText"));
            // 10 minutes at 2 ammo a minute for the one escort ship gives 20, and collecting it
            // raises ammo from 2000 to 2020.
            Assert.Equal("20", Text(Row + "myItemBIcon/myItemBText"));
            GameRun.Click(Row + "myFinish");
            GameRun.Click("RouteInfo(Clone)/myFinish");
            Assert.Equal(2020, Amount(4));
            Assert.Equal(2000, Amount(3));
            Assert.Empty(Me.myRouteTime);
            Assert.NotNull(Host.FindPath(Row + "myStart"));
            // After collection the start time is cleared and the route can start again, and the
            // ship stays on the route.
            Assert.Equal(102, Me.myRouteRoles.Single().Id);
        }

        [Fact]
        public void RouteYieldCountsShipsByTypeAndStopsAtADay()
        {
            GameRun.LogIn("captain");
            // Ship 101 must first be made active in the main fleet before the route accepts it;
            // the guard ship is refused.
            Role battleship = Me.myRoles.Single(r => r.Id == 101);
            Assert.True(Me.RoleActive(battleship, RoleActiveType.Main));
            Assert.True(Me.RoleRoute(1, battleship));
            Assert.False(Me.RoleRoute(1, Me.myGuardRoles.Single()));
            // A start two days back gives 2880 minutes, more than the one-day limit.
            Me.AddRouteTime(1, DateTime.Now.AddDays(-2).Ticks);
            GameRun.Click("OpenAutoBtn");
            GameRun.Click(Row + "myFinish");
            GameRun.Click("RouteInfo(Clone)/myFinish");
            // 1440 minutes at most, 2 a minute for each battleship (fuel) and each destroyer (ammo).
            Assert.Equal(2000 + 2880, Amount(3));
            Assert.Equal(2000, Amount(4));
        }

        [Fact]
        public void RecycleAmountWrapsAndAWholeStackLeavesTheWarehouse()
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenEquipGuiBtn");
            GameRun.Click("myToggleStock");
            GameRun.Click("Item0/myBackGround");
            // With 4 in stock, add-clicks go 2, 3, 4, and the fourth wraps back to 1; one
            // subtract-click from 1 then wraps to 4.
            for (int i = 0; i < 4; i++)
            {
                GameRun.Click("myBtnAddAmount");
            }
            Assert.Equal("数量: 1", Text("myEquipAmount"));
            GameRun.Click("myBtnSubAmount");
            Assert.Equal("数量: 4", Text("myEquipAmount"));
            Assert.Equal("剩余数量: 0", Text("myEquipSurplusAmount"));
            GameRun.Click("myRecycleAmount");
            // Recycling the whole stack removes class 1001 from the equipment list, leaving one
            // kind, and pays 200/20/40/40 on top of the starting amounts.
            Assert.DoesNotContain(Me.myEquipList, e => e.ClassId == 1001);
            Assert.Equal("库存装备种类 1", Text("myEquipNum"));
            Assert.Equal(new[] { 10200, 2020, 2040, 2040 }, new[] { Amount(1), Amount(3), Amount(4), Amount(5) });
        }

        [Fact]
        public void SettingsKeysArePerAccountExceptSoundMusicAndFrameRate()
        {
            GameRun.LogIn("captain");
            ClientSetting setting = DataManager.getInstance().ClientSeting;
            Assert.False(setting.DisplaySound);
            // These three changes are made for captain before switching accounts with Init.
            setting.ChangeMoveModel(false);
            setting.PlayMode = PlayMode.Auto;
            setting.DisplaySound = true;
            // Loading another account gives that account's double-confirm and play-mode values,
            // but the sound value stays as set, because it is not kept under a per-account key.
            setting.Init("mate");
            Assert.True(setting.IsDoubleConfirm());
            Assert.Equal(PlayMode.Manual, setting.PlayMode);
            Assert.True(setting.DisplaySound);
            // Loading captain again brings back the double-confirm and play-mode values set above.
            setting.Init("captain");
            Assert.False(setting.IsDoubleConfirm());
            Assert.Equal(PlayMode.Auto, setting.PlayMode);
        }
    }
}
