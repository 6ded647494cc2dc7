/*
 * Drives the harbour and fleet screens end to end: each test logs the captain in, clicks named
 * controls, reads the text dump from Host.Show() and checks both the screen and the Player state
 * behind it. The helpers share the static Me player, and the arithmetic in every test assumes
 * LogIn starts from the same fleet and stocks: 2000 each of fuel (3), ammo (4), steel (5) and
 * aluminium (6), 10000 money (1), and a one-ship escort fleet. Persistence is checked through
 * Saved() after a screen's return button. The later tests call Formula and Player methods directly
 * to pin the cost, stock and capacity rules the screens rest on.
 */
using System.Linq;
using ClientLogic;
using Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The harbour and the fleet screens: one test a job through the screens' controls, then the rules they rest on.
    public class FleetTests
    {
        /// <summary>
        /// Read on every access, so it follows whichever player the latest LogIn or login click
        /// installed.
        /// </summary>
        private static Player Me { get { return Global.MeManager1.Player; } }

        /// <summary>
        /// Init runs before each lookup. The tests call this only after leaving a screen through
        /// its return button, and expect the changes made on that screen to be in the returned
        /// record.
        /// </summary>
        private static MySavePlayer Saved()
        {
            MyGameSaveD.Instance.Init();
            return MyGameSaveD.Instance.GetMySaveCharacter("captain");
        }

        // Logs in and opens the fleet screen on the main (or the escort) fleet.
        private static void OpenFleet(bool main)
        {
            GameRun.LogIn("captain");
            GameRun.Click("OpenRoleGuiBtn");
            // The fleet screen opens on the escort fleet, as
            // FleetScreenShowsTheEscortThenTheMainFleet checks, so reaching the main fleet takes
            // one more press of myRoleBtn.
            if (main)
            {
                GameRun.Click("myRoleBtn");
            }
            Host.Wait(0.2f);
        }

        /// <summary>
        /// Opens the first shown ship's details, then the given slot. A filled slot is clicked
        /// through myBackGround and an empty one through myNoEquipGround; slot 0 starts filled and
        /// slot 1 empty. The check reads Me.myRoles[0], the main fleet's first ship, and every
        /// caller opens the main fleet first.
        /// </summary>
        private static void OpenSlot(int slot)
        {
            GameRun.Click("Role0/myBackBtn");
            GameRun.Click("Slot" + slot + (Me.myRoles[0].myEquipMents.ContainsKey(slot) ? "/myBackGround" : "/myNoEquipGround"));
            Host.Wait(0.2f);
        }

        /// <summary>
        /// Adds a new stack of the class to the baggage. Tests use it for equipment, such as one
        /// 1003, and for a resource, such as one steel (5), which then counts in that stock.
        /// </summary>
        private static void Give(int classId, int amount)
        {
            PropertyEntity entity = PropertyD.Instance.CreatePropertyEntity<PropertyEntity>(classId);
            entity.Amount = amount;
            Me.PlacePropertyToBaggage(entity);
        }

        private static void Confirm(string button = "mySureBtn")
        {
            // Waits ten frames so the dialog opened by the previous click is in place before its
            // button is pressed. Callers can pass a close-button path to dismiss the resource
            // dialog instead.
            Host.Frames(10);
            GameRun.Click(button);
        }

        /// <summary>
        /// Saves the captain with event 1002 and MyMainToHomeCost 2, then boots again from the data
        /// path and logs in through the login button, so the harbour is built from the saved data.
        /// </summary>
        [Fact]
        public void HarbourShowsFleetAndMarkersAndRecallsTheMainFleet()
        {
            GameRun.LogIn("captain");
            Me.MyEventId = 1002;
            Me.MyMainToHomeCost = 2;
            MyGameSaveD.Instance.SaveAllData();
            GameRun.Boot(GameRun.DataPath);
            GameRun.Click("logintBtn");
            Host.Wait(0.2f);
            string screen = Host.Show();
            Assert.Contains("myLocationText [Text] \"当前海域 1 - 1\"", screen);
            Assert.Contains("Main0/myHpText [Text] \"120/120\"", screen);
            Assert.Contains("Main0/myBombText [Text] \"100/100\"", screen);
            Assert.Contains("Guard0/myNameText [Text] \"海燕号\"", screen);
            Assert.Contains("RoleGuiGo [Text] \"NEW\"", screen);
            Assert.Contains("RouteGo [Text] \"NEW\"", screen);
            Assert.Contains("ShopGuiGo [Text] \"NEW\"", screen);
            // With fuel at 2000 the combat marker is absent.
            Assert.DoesNotContain("EnterCombatGo", screen);
            // Only the main fleet carries the FRONT marker; the escort has none until it is sent
            // out.
            Assert.Contains("Main0/myFrontBG [Text] \"FRONT\"", screen);
            Assert.Null(Host.FindPath("Guard0/myFrontBG"));

            // The quoted 6 fuel equals MyMainToHomeCost 2 times the main fleet's fuel cost of 3 on
            // the fleet screen, and 2000 − 6 leaves the 1994 checked below. Once recalled, the
            // main fleet is home and loses its marker.
            GameRun.Click("Main0/myBackBtn");
            Assert.Contains("myText [Text] \"主力舰队正在前线\\n是否消耗6燃油将其召回？\"", Host.Show());
            Confirm();
            Host.Wait(0.2f);
            Assert.Contains("myNotifyText [Text] \"油耗6\"", Host.Show());
            Assert.True(Me.IsInHome(RoleActiveType.Main));
            Assert.Equal(1994, Me.GetPropertyAmount(3));
            Assert.Null(Host.FindPath("Main0/myFrontBG"));

            // Fuel under 1000 lights the combat marker when the harbour is shown again.
            Me.CostItem(3, 1000, ItemCostSource.MOVE);
            // Opening the fleet screen and returning shows the harbour again, now with 1994 − 1000
            // = 994 fuel.
            GameRun.Click("OpenRoleGuiBtn");
            GameRun.Click("myReturnBtn");
            Assert.Contains("EnterCombatGo [Text] \"NEW\"", Host.Show());
        }

        /// <summary>
        /// The escort fleet comes first, with fuel cost 2 and a single ship (no Role1 entries).
        /// myRoleBtn then switches to the main fleet, whose cost is 3.
        /// </summary>
        [Fact]
        public void FleetScreenShowsTheEscortThenTheMainFleet()
        {
            OpenFleet(false);
            string screen = Host.Show();
            Assert.Contains("myRoleGroupName [Text] \"护卫舰队\"", screen);
            Assert.Contains("Role0/myNameText [Text] \"海燕号\"", screen);
            Assert.Contains("Role0/myAttackText [Text] \"攻击 28\"", screen);
            Assert.Contains("myCostText [Text] \"油耗 2\"", screen);
            // myIronText is the steel stock (class 5), as the repair tests show when it drops with
            // GetPropertyAmount(5).
            Assert.Contains("myIronText [Text] \"2000\"", screen);
            Assert.DoesNotContain("Role1/", screen);

            GameRun.Click("myRoleBtn");
            Host.Wait(0.2f);
            screen = Host.Show();
            Assert.Contains("myRoleGroupName [Text] \"主力舰队\"", screen);
            Assert.Contains("Role0/myNameText [Text] \"远航号\"", screen);
            Assert.Contains("Role0/myHpText [Text] \"120/120\"", screen);
            Assert.Contains("myCostText [Text] \"油耗 3\"", screen);
        }

        /// <summary>
        /// The fleet screen's repair button restores every ship of the shown fleet and refills its
        /// ammo in one step, at one resource per point. 30 HP and 20 rounds cost 30 steel (2000 →
        /// 1970) and 20 ammo (2000 → 1980).
        /// </summary>
        [Fact]
        public void RepairAndResupplyTheShownFleet()
        {
            OpenFleet(true);
            Role ship = Me.myRoles[0];
            ship.Hp -= 30;
            ship.RemainderAmmo -= 20;
            Host.Wait(0.2f);
            Assert.Contains("Role0/myHpText [Text] \"90/120\"", Host.Show());

            GameRun.Click("MyRoleInfo(Clone)/myRepairBtn");
            Host.Wait(0.2f);
            string screen = Host.Show();
            Assert.Contains("myNotifyText [Text] \"消耗钢铁 30\\n消耗弹药 20\"", screen);
            Assert.Contains("Role0/myHpText [Text] \"120/120\"", screen);
            Assert.Contains("myIronText [Text] \"1970\"", screen);
            Assert.Equal(1980, Me.GetPropertyAmount(4));

            // Returning from the fleet screen writes HP, ammo and stocks to the save, as the
            // Saved() reads then show.
            GameRun.Click("MyRoleInfo(Clone)/myReturnBtn");
            MySaveCharacter saved = Saved().myRolesInfo[0];
            Assert.Equal(120, saved.Hp);
            Assert.Equal(100, saved.RemainderAmmo);
            Assert.Equal(1970, Saved().myItemInfo.First(i => i.ClassId == 5).Amount);
        }

        /// <summary>
        /// The per-ship button in the list repairs only that escort. Raising it from 50 to its max
        /// of 80 costs 30 steel; its ammo is full, so only steel is quoted.
        /// </summary>
        [Fact]
        public void RepairAndResupplyOneShipOfTheList()
        {
            OpenFleet(false);
            Role ship = Me.myGuardRoles[0];
            ship.Hp = 50;
            GameRun.Click("Role0/myRepairBtn");
            Host.Wait(0.2f);
            Assert.Contains("myNotifyText [Text] \"消耗钢铁 30\"", Host.Show());
            Assert.Equal(80, ship.Hp);
            Assert.Equal(1970, Me.GetPropertyAmount(5));
        }

        /// <summary>
        /// On the details screen the repair button restores HP only (10 steel, 2000 → 1990).
        /// myBombBtn separately refills the 5 rounds (2000 → 1995).
        /// </summary>
        [Fact]
        public void ShipDetailsShowTheShipAndRepairAndResupplyIt()
        {
            OpenFleet(true);
            Role ship = Me.myRoles[0];
            GameRun.Click("Role0/myBackBtn");
            string screen = Host.Show();
            Assert.Contains("MyRoleAttrib(Clone)/myNameText [Text] \"远航号\"", screen);
            Assert.Contains("myAiText [Text] \"随性\"", screen);
            // The load starts at 20 of 60, with slot 0 holding a pair of guns and slot 1 an empty
            // gun slot.
            Assert.Contains("myLoadText [Text] \"20/60\"", screen);
            Assert.Contains("Slot0/myBackGround/myNameText [Text] \"单装主炮\"", screen);
            Assert.Contains("Slot0/myBackGround/myNumText [Text] \"x2\"", screen);
            Assert.Contains("Slot1/myNoEquipGround/myNoEquipTypeText [Text] \"舰炮\"", screen);

            ship.Hp -= 10;
            ship.RemainderAmmo -= 5;
            GameRun.Click("MyRoleAttrib(Clone)/myRepairBtn");
            Assert.Contains("myNotifyText [Text] \"消耗钢铁 10\"", Host.Show());
            GameRun.Click("myBombBtn");
            Assert.Contains("MyRoleAttrib(Clone)/myBombText [Text] \"100/100\"", Host.Show());
            Assert.Equal(120, ship.Hp);
            Assert.Equal(1990, Me.GetPropertyAmount(5));
            Assert.Equal(1995, Me.GetPropertyAmount(4));
        }

        /// <summary>
        /// Renaming shows money held against the price, 10000 / 2500. Success closes the dialog and
        /// charges the price: 10000 − 2500 = 7500.
        /// </summary>
        [Fact]
        public void RenameAShipForMoney()
        {
            OpenFleet(true);
            GameRun.Click("Role0/myBackBtn");
            GameRun.Click("myChangeNameBtn");
            Assert.Contains("myCostText [Text] \"10000 / 2500\"", Host.Show());
            GameRun.Type("ChangeName(Clone)/myInputField", "长风号");
            GameRun.Click("ChangeName(Clone)/mySureBtn");
            string screen = Host.Show();
            Assert.Contains("MyRoleAttrib(Clone)/myNameText [Text] \"长风号\"", screen);
            Assert.DoesNotContain("ChangeName(Clone)", screen);
            Assert.Equal(7500, Me.GetPropertyAmount(1));

            // Both screens are left so the new name reaches the save.
            GameRun.Click("MyRoleAttrib(Clone)/myReturnBtn");
            GameRun.Click("MyRoleInfo(Clone)/myReturnBtn");
            Assert.Equal("长风号", Saved().myRolesInfo[0].Name);
        }

        [Fact]
        public void ChangeAShipsAi()
        {
            OpenFleet(true);
            GameRun.Click("Role0/myBackBtn");
            GameRun.Click("myChangeAiBtn");
            string screen = Host.Show();
            // Counts the dialog's strategy buttons from the screen dump, one control per line,
            // leaving out the return button: 13 of them.
            Assert.Equal(13, screen.Split('\n').Count(l => l.Contains("ChangeAiGui(Clone)/") && l.Contains("[Button]") && !l.Contains("myReturnBtn")));
            Assert.Contains("ChangeAiGui(Clone)/Frank [Button] not interactable", screen);

            // Picking a strategy closes the dialog and sets AiType straight away.
            GameRun.Click("ChangeAiGui(Clone)/Timid");
            screen = Host.Show();
            Assert.Contains("myAiText [Text] \"胆怯\"", screen);
            Assert.DoesNotContain("ChangeAiGui(Clone)", screen);
            Assert.Equal(AiStrategyType.Timid, Me.myRoles[0].AiType);
        }

        /// <summary>
        /// Slot 1 takes one gun from the stack of 4, leaving 3, and raises the load from 20 to 30
        /// of 60. Unloading brings the stock back to 4.
        /// </summary>
        [Fact]
        public void EquipAnEmptySlotAndUnequipIt()
        {
            OpenFleet(true);
            OpenSlot(1);
            Assert.Contains("Content/0/Item/myNumText [Text] \"4\"", Host.Show());
            GameRun.Click("Content/0/Item/myBackGround");
            Host.Wait(0.2f);
            string screen = Host.Show();
            Assert.Contains("Slot1/myBackGround/myNameText [Text] \"单装主炮\"", screen);
            Assert.Contains("MyRoleAttrib(Clone)/myLoadText [Text] \"30/60\"", screen);
            Assert.Contains("Content/0/Item/myNumText [Text] \"3\"", screen);
            Assert.Equal(3, Me.GetPropertyAmount(1001));

            GameRun.Click("EquipChange(Clone)/myUnLoadBtn");
            Host.Wait(0.2f);
            Assert.Contains("Slot1/myNoEquipGround/myNoEquipTypeText [Text] \"舰炮\"", Host.Show());
            Assert.Equal(4, Me.GetPropertyAmount(1001));

            // The gun is equipped again and confirmed with mySureBtn before leaving, so the saved
            // ship holds two equipped slots.
            GameRun.Click("Content/0/Item/myBackGround");
            GameRun.Click("EquipChange(Clone)/mySureBtn");
            GameRun.Click("MyRoleAttrib(Clone)/myReturnBtn");
            GameRun.Click("MyRoleInfo(Clone)/myReturnBtn");
            Assert.Equal(2, Saved().myRolesInfo[0].myEquipMentsInfo.Count);
        }

        /// <summary>
        /// Pressing a team member moves that ship to the reserve list, and pressing a reserve entry
        /// moves it back. Returning saves the reserve (ship 201) and an empty escort list. The test
        /// reopens the fleet screen before using the formation screen again.
        /// </summary>
        [Fact]
        public void TakeAShipOutOfTheFleetAndPutItBack()
        {
            OpenFleet(false);
            GameRun.Click("myFormationBtn");
            Host.Wait(0.2f);
            Role ship = Me.myGuardRoles[0];
            GameRun.Click("myCurrentTeam/Team0");
            Host.Wait(0.2f);
            string screen = Host.Show();
            Assert.Contains("Content/0/Item0/myNameText [Text] \"海燕号\"", screen);
            Assert.DoesNotContain("Team0/", screen);
            Assert.Equal(new[] { ship }, Me.myBackupRoles);

            GameRun.Click("MyRoleFormation(Clone)/myReturnBtn");
            Assert.Equal(201, Saved().myBackupRolesInfo[0].Id);
            Assert.Empty(Saved().myGuardRolesInfo);

            GameRun.Click("OpenRoleGuiBtn");
            GameRun.Click("myFormationBtn");
            Host.Wait(0.2f);
            GameRun.Click("Content/0/Item0");
            Host.Wait(0.2f);
            screen = Host.Show();
            Assert.Contains("Team0/myNameText [Text] \"海燕号\"", screen);
            Assert.DoesNotContain("Content/0/Item0/", screen);
            Assert.Equal(new[] { ship }, Me.myGuardRoles);
        }

        /// <summary>
        /// Remodelling turns ship 201 into 202 and closes the detail panel.
        /// </summary>
        [Fact]
        public void RemodelAShip()
        {
            OpenFleet(false);
            GameRun.Click("myRoleTransferBtn");
            Host.Wait(0.2f);
            GameRun.Click("Content/0/Item0");
            string screen = Host.Show();
            Assert.Contains("toNameText [Text] \"海燕号改\"", screen);
            Assert.Contains("toHpText [Text] \"生命 100/100\"", screen);
            // Steel is shown as held / needed, 2000/200. The remodel costs 200 steel (→ 1800) and
            // 100 aluminium (→ 1900). The stock of 1002 ends at 4, the same count that UnEquip of
            // the escort's slot 0 gives in the equip test.
            Assert.Contains("myItem0Text [Text] \"2000/200\"", screen);
            Assert.Contains("myItem1NameText [Text] \"铝材\"", screen);

            GameRun.Click("myTransferBtn");
            Host.Wait(0.2f);
            Assert.DoesNotContain("RoleTransferInfo(Clone)", Host.Show());
            Assert.Equal(202, Me.myGuardRoles.Single().Id);
            Assert.Equal(1800, Me.GetPropertyAmount(5));
            Assert.Equal(1900, Me.GetPropertyAmount(6));
            Assert.Equal(4, Me.GetPropertyAmount(1002));

            GameRun.Click("RoleTransfer(Clone)/myReturnBtn");
            Assert.Equal(202, Saved().myGuardRolesInfo[0].Id);
        }

        /// <summary>
        /// Repair needs MaxHp − Hp and supply needs the missing rounds, at one resource per point,
        /// capped at the stock. The main ship at 20 of 120 HP needs 100, and at 0 of 100 ammo it
        /// also needs 100.
        /// </summary>
        [Fact]
        public void RepairAndSupplyCostOnePerPointAndStopAtTheStock()
        {
            GameRun.LogIn("captain");
            Role main = Me.myRoles[0];
            Role escort = Me.myGuardRoles[0];
            Assert.Equal(0, Formula.GET_ROLE_REPAIR_AMOUNT(main));
            Assert.Equal(0, Formula.GET_ROLE_SUPPLY_AMOUNT(main));

            main.Hp = 20;
            escort.Hp = 30;
            main.RemainderAmmo = 0;
            Assert.Equal(100, Formula.GET_ROLE_REPAIR_AMOUNT(main));
            Assert.Equal(100, Formula.GET_ROLE_SUPPLY_AMOUNT(main));

            // The stock caps one ship, the whole list must be covered to pass the fleet check.
            Me.CostItem(5, 1860, ItemCostSource.REPAIR);
            // 2000 − 1860 leaves 140 steel. The main ship alone needs 100 and passes CAN_REPAIR,
            // but the combined list needs at least 100 plus the escort's 50 (30 of 80), which is
            // more than 140.
            Assert.Equal(100, Formula.GET_ROLE_REPAIR_AMOUNT(main));
            Assert.True(Formula.CAN_REPAIR(new System.Collections.Generic.List<Role> { main }));
            Assert.False(Formula.CAN_REPAIR(Me.myRoles.Concat(Me.myGuardRoles).ToList()));
            // 140 − 80 = 60 steel caps the main ship's repair at 60. ROLE_REPAIR raises its HP
            // from 20 to 80 and empties the stock; with none left, the escort's amount is 0 and
            // its HP stays 30.
            Me.CostItem(5, 80, ItemCostSource.REPAIR);
            Assert.Equal(60, Formula.GET_ROLE_REPAIR_AMOUNT(main));
            Formula.ROLE_REPAIR(main);
            Assert.Equal(80, main.Hp);
            Assert.Equal(0, Me.GetPropertyAmount(5));
            Assert.Equal(0, Formula.GET_ROLE_REPAIR_AMOUNT(escort));
            Formula.ROLE_REPAIR(escort);
            Assert.Equal(30, escort.Hp);

            // The supply fills 100 rounds from 2000 ammo, leaving 1900.
            Formula.ROLE_SUPPLY(main);
            Assert.Equal(100, main.RemainderAmmo);
            Assert.Equal(1900, Me.GetPropertyAmount(4));
        }

        /// <summary>
        /// Unlike ROLE_REPAIR's cap, the fleet repair button spends nothing when a stock falls
        /// short. Needing 110 HP against 2000 − 1950 = 50 steel opens the resource dialog and
        /// leaves HP at 10 and steel at 50. The dialog names whichever stocks are short.
        /// </summary>
        [Fact]
        public void FleetRepairWithoutTheResourcesOffersWaysToGetThem()
        {
            OpenFleet(true);
            Role ship = Me.myRoles[0];
            ship.Hp = 10;
            Me.CostItem(5, 1950, ItemCostSource.REPAIR);
            GameRun.Click("MyRoleInfo(Clone)/myRepairBtn");
            Assert.Contains("myText [Text] \"钢铁资源已耗尽，可到教程关卡获取少量钢铁\\n也可前往资源航线提取已获得的钢铁\\n是否前往？\"", Host.Show());
            Assert.Equal(10, ship.Hp);
            Assert.Equal(50, Me.GetPropertyAmount(5));
            Confirm("Confirmation_res(Clone)/myCloseBtn");

            // Now 100 rounds are needed against 50 ammo as well, so the text names both steel and
            // ammo.
            ship.RemainderAmmo = 0;
            Me.CostItem(4, 1950, ItemCostSource.SUPPLY);
            GameRun.Click("MyRoleInfo(Clone)/myRepairBtn");
            Assert.Contains("myText [Text] \"钢铁和弹药资源已耗尽，可到教程关卡获取少量钢铁和弹药\\n也可前往资源航线提取已获得的钢铁和弹药\\n是否前往？\"", Host.Show());
            Confirm("Confirmation_res(Clone)/myCloseBtn");

            // With HP full, only the ammo shortfall remains, and the rounds and ammo stock stay
            // unchanged.
            ship.Hp = ship.MaxHp;
            GameRun.Click("MyRoleInfo(Clone)/myRepairBtn");
            Assert.Contains("myText [Text] \"弹药资源已耗尽，可到教程关卡获取少量弹药\\n也可前往资源航线提取已获得的弹药\\n是否前往？\"", Host.Show());
            Assert.Equal(0, ship.RemainderAmmo);
            Assert.Equal(50, Me.GetPropertyAmount(4));
        }

        /// <summary>
        /// The rename dialog stays open across refusals, and each refusal only posts a
        /// notification.
        /// </summary>
        [Fact]
        public void RenameRefusesAnEmptyNameAForbiddenWordAndTooLittleMoney()
        {
            OpenFleet(true);
            GameRun.Click("Role0/myBackBtn");
            GameRun.Click("myChangeNameBtn");
            // Nothing has been typed, so the empty name is refused first.
            Confirm("ChangeName(Clone)/mySureBtn");
            Assert.Contains("myNotifyText [Text] \"请输入新的舰船名\"", Host.Show());

            GameRun.Type("ChangeName(Clone)/myInputField", "官方一号");
            GameRun.Click("ChangeName(Clone)/mySureBtn");
            Assert.Contains("myNotifyText [Text] \"输入内容中的“官方”属于屏蔽字符，请修改\"", Host.Show());

            // 10000 − 7501 = 2499, one under the 2500 price. The refusal leaves the name and the
            // money untouched.
            Me.CostItem(1, 7501, ItemCostSource.BUY);
            GameRun.Type("ChangeName(Clone)/myInputField", "长风号");
            GameRun.Click("ChangeName(Clone)/mySureBtn");
            Assert.Contains("myNotifyText [Text] \"金钱不足!\"", Host.Show());
            Assert.Equal("远航号", Me.myRoles[0].Name);
            Assert.Equal(2499, Me.GetPropertyAmount(1));
        }

        [Fact]
        public void EquipRefusesShortStacksAndOverweightAndMovesWholeStacks()
        {
            OpenFleet(true);
            Role ship = Me.myRoles[0];
            Give(1003, 1);
            OpenSlot(0);
            // Rarest first: the single 1003 heads the list, and slot 0 takes two.
            Assert.Contains("Content/0/Item/myNameText [Text] \"双联装主炮\"", Host.Show());
            // Slot 0 needs two of the chosen kind and there is only one 1003, so the choice is
            // refused and slot 0 keeps its 1001 pair.
            GameRun.Click("Content/0/Item/myBackGround");
            Assert.Contains("myNotifyText [Text] \"数量不足，无法安装\"", Host.Show());
            Assert.Equal(1001, ship.myEquipMents[0].Equip.ClassId);

            // Raising the template's weight to 50 means one 1003 in slot 1 would bring the load to
            // 20 + 50 = 70, over the limit of 60, so slot 1 stays empty.
            PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(1003).Weight = 50;
            GameRun.Click("EquipChange(Clone)/myReturnBtn");
            OpenSlot(1);
            GameRun.Click("Content/0/Item/myBackGround");
            Assert.Contains("myNotifyText [Text] \"装备过重，无法安装\"", Host.Show());
            Assert.False(ship.myEquipMents.ContainsKey(1));

            // A stack of 4 gives 2 to slot 0 and keeps 2 after the old pair came back; a stack of exactly 2 goes.
            Equip guns = Me.myEquipList.First(e => e.ClassId == 1001);
            Me.DoEquip(ship, guns, 0);
            Assert.Equal(4, guns.Amount);
            Equip torpedoes = Me.myEquipList.First(e => e.ClassId == 1002);
            Role escort = Me.myGuardRoles[0];
            // Unequipping the escort's slot 0 returns its torpedoes, bringing the 1002 stack to 4.
            Me.UnEquip(escort, 0);
            Assert.Equal(4, torpedoes.Amount);
            // The escort's slot 0 takes two, so this stack is used up and the object itself leaves
            // myEquipList. The later count of 2 comes from the pair unequipped again.
            torpedoes.Amount = 2;
            Me.DoEquip(escort, torpedoes, 0);
            Assert.DoesNotContain(torpedoes, Me.myEquipList);
            Me.UnEquip(escort, 0);
            Assert.Equal(2, Me.GetPropertyAmount(1002));
        }

        /// <summary>
        /// The first click on the weight toggle puts the 1003 first, and a second click reverses
        /// the order while the toggle stays on. Switching to stock puts the stack of 4 single guns
        /// ahead of the one 1003.
        /// </summary>
        [Fact]
        public void EquipCandidatesSortByTheChosenToggleAndReverseOnTheSameOne()
        {
            OpenFleet(true);
            Give(1003, 1);
            OpenSlot(1);
            GameRun.Click("myToggleWeight");
            Assert.Contains("Content/0/Item/myNameText [Text] \"双联装主炮\"", Host.Show());
            GameRun.Click("myToggleWeight");
            string screen = Host.Show();
            Assert.Contains("Content/0/Item/myNameText [Text] \"单装主炮\"", screen);
            Assert.Contains("Content/1/Item/myNameText [Text] \"双联装主炮\"", screen);
            Assert.Contains("myToggleWeight [Toggle] on", screen);
            GameRun.Click("myToggleStock");
            Assert.Contains("Content/0/Item/myNameText [Text] \"单装主炮\"", Host.Show());
        }

        /// <summary>
        /// Five added level-1 102s make six escorts, the limit, so adding the level-3 reserve 201
        /// is refused. The second RoleCreateInfo argument is the level the list shows.
        /// </summary>
        [Fact]
        public void FormationIsCappedAtSixAndItsReserveSortsAndFilters()
        {
            OpenFleet(false);
            for (int i = 0; i < 5; i++)
            {
                Role extra = new Role(new RoleCreateInfo("102", 1, 0)) { myPlayer = Me };
                Me.myGuardRoles.Add(extra);
            }
            Role spare = new Role(new RoleCreateInfo("201", 3, 0)) { myPlayer = Me };
            spare.Hp = 10;
            Me.myBackupRoles.Add(spare);
            GameRun.Click("myFormationBtn");
            Host.Wait(0.2f);
            GameRun.Click("Content/0/Item0");
            Assert.Contains("myNotifyText [Text] \"舰队已满\"", Host.Show());
            Assert.Equal(6, Me.myGuardRoles.Count);

            // Take a 102 out: sorted by type both are destroyers, so by level the level-3 ship leads, then reversed.
            GameRun.Click("myCurrentTeam/Team1");
            Host.Wait(0.2f);
            GameRun.Click("myToggleOpen");
            GameRun.Click("myToggleLevel");
            Host.Wait(0.2f);
            Assert.Contains("Content/0/Item0/myLevelText [Text] \"3\"", Host.Show());
            GameRun.Click("myToggleOpen");
            GameRun.Click("myToggleLevel");
            Host.Wait(0.2f);
            string screen = Host.Show();
            Assert.Contains("Content/0/Item0/myLevelText [Text] \"1\"", screen);
            Assert.Contains("Content/0/Item1/myLevelText [Text] \"3\"", screen);

            // Only blue ships: neither green ship is listed; all again: both are.
            GameRun.Click("mySelectOpen");
            // The rarity filter is chosen and then confirmed through mySelectPanel/mySureBtn
            // before the list changes.
            GameRun.Click("myToggleRareB");
            GameRun.Click("mySelectPanel/mySureBtn");
            Host.Wait(0.2f);
            Assert.DoesNotContain("Content/0/Item0/", Host.Show());
            GameRun.Click("mySelectOpen");
            GameRun.Click("myToggleRareAll");
            GameRun.Click("mySelectPanel/mySureBtn");
            Host.Wait(0.2f);
            Assert.Contains("Content/0/Item1/myNameText", Host.Show());
        }

        /// <summary>
        /// Holding a reserve entry for 1.5 seconds opens MyRoleAttrib, which is checked through
        /// GuiManager rather than the text dump.
        /// </summary>
        [Fact]
        public void HoldingAReserveShipOpensItsDetails()
        {
            OpenFleet(false);
            Me.myBackupRoles.Add(new Role(new RoleCreateInfo("102", 1, 0)) { myPlayer = Me });
            GameRun.Click("myFormationBtn");
            Host.Wait(0.2f);
            Assert.True(Host.Hold("Content/0/Item0", 1.5f));
            Assert.True(GuiManager.Instance.GetGui(MyRoleAttrib.GuiName).IsOpened);
        }

        /// <summary>
        /// The checks fail in turn on level, then steel, then aluminium. While any check fails, the
        /// ship stays 201 and no resource is taken.
        /// </summary>
        [Fact]
        public void RemodelNeedsTheLevelAndBothItems()
        {
            OpenFleet(false);
            // Raising NeedLevel on the template to 2 leaves the level-1 escort short, shown as
            // 1/2.
            RoleTransferD.Instance.GetRoleTransferTemplate(201).NeedLevel = 2;
            GameRun.Click("myRoleTransferBtn");
            Host.Wait(0.2f);
            GameRun.Click("Content/0/Item0");
            Assert.Contains("myLevelText [Text] \"1/2\"", Host.Show());
            GameRun.Click("myTransferBtn");
            Assert.Contains("myNotifyText [Text] \"等级不足\"", Host.Show());

            Me.myGuardRoles[0].Level = 2;
            // 2000 − 1801 = 199 steel, one under the 200 needed, and CanTransfer agrees with the
            // button.
            Me.CostItem(5, 1801, ItemCostSource.REPAIR);
            GameRun.Click("myTransferBtn");
            Assert.Contains("myNotifyText [Text] \"钢铁不足\"", Host.Show());
            Assert.False(Me.CanTransfer(Me.myGuardRoles[0]));

            // One more steel makes exactly 200, which is enough. 2000 − 1901 = 99 aluminium is one
            // under the 100 needed, and the 200 steel is still held afterwards.
            Give(5, 1);
            Me.CostItem(6, 1901, ItemCostSource.REPAIR);
            GameRun.Click("myTransferBtn");
            Assert.Contains("myNotifyText [Text] \"铝材不足\"", Host.Show());
            Assert.Equal(201, Me.myGuardRoles[0].Id);
            Assert.Equal(200, Me.GetPropertyAmount(5));
        }
    }
}
