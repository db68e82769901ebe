/*
 * Runs an ordered chain of database schema upgrade steps over a Firebird connection and shows
 * their progress in a small form. DoUpdate calls the steps in a fixed order. Most of them sit in
 * six blocks, each run only when CheckCapture returns true for that block's number, and an
 * unguarded tail follows. After each step, SetProc turns a running step number into a percentage
 * of totat_updates. Each Update_Base step shown checks for its own marker file under
 * vfu.root_path, runs one ALTER TABLE statement only when that marker is absent, and then writes
 * the marker so later runs skip it. Step failures are logged through mylog and swallowed, and the
 * form closes itself when the chain ends or aborts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Supplies root_path, the folder where marker files are checked and written, and
        /// fullclientdateformat, the format of the timestamp written into each marker.
        /// </summary>
        VFUtils vfu;
        /// <summary>
        /// Every step creates its commands on this connection. Nothing here opens or closes it, so
        /// it must already be open when DoUpdate runs, because ExecuteNonQuery needs an open
        /// connection.
        /// </summary>
        FbConnection vfdbcon;
        /// <summary>
        /// Receives each executed SQL statement and each caught exception text. Every entry is
        /// prefixed with a tag naming the method, so a log line can be traced to its step.
        /// </summary>
        vflog mylog;
        /// <summary>
        /// Denominator for the progress percentage. It equals the last step number passed to
        /// SetProc, so SetProc(328) gives exactly 100. A step number above it would push the bar's
        /// Value past its default Maximum of 100, which ProgressBar rejects with an exception that
        /// the outer catch in DoUpdate would turn into an abort of all remaining steps.
        /// </summary>
        int totat_updates = 328;
        /// <summary>
        /// Only stores the caller's connection and utility object and builds the controls; it runs
        /// no update step itself.
        /// </summary>
        public SelfUpdateWin(FbConnection vfdbcon,VFUtils vfu)
        {
            this.vfu = vfu;
            this.vfdbcon = vfdbcon;
            // Each form gets its own vflog instance, and it exists before any step can log.
            mylog = new vflog();
            // Creates the bar and the label that SetProc writes to, so SetProc can only work once
            // the constructor has finished.
            InitializeComponent();
        }

        /// <summary>
        /// Runs the whole chain on the calling thread in one pass. Each guarded block is skipped as
        /// a whole when CheckCapture returns false for its number, yet the SetProc call after the
        /// block still runs, so the bar jumps straight to that block's end value. The call order
        /// here is the only thing that sequences the steps.
        /// </summary>
        void DoUpdate()
        {
            // An exception that escapes a step, CheckCapture or SetProc aborts every remaining
            // step. The Update_Base steps shown catch their own errors, so a failing ALTER in one
            // of them does not land here.
            try
            {
                // First block: the steps reported as 1 to 49, plus Update_Base_50. They run only
                // when CheckCapture(1) returns true.
                if (CheckCapture(1))
                {
                    // Steps whose marker already exists return at once, so a rerun of the chain
                    // passes quickly over finished work.
                    Update_Base_1();
                    // The arithmetic is integer: 1*100/328 = 0. The bar therefore stays at 0 until
                    // step 4, where 400/328 = 1.
                    SetProc(1);
                    Update_Base_2();
                    SetProc(2);
                    Update_Base_3();
                    SetProc(3);
                    Update_Base_4();
                    SetProc(4);
                    Update_Base_5();
                    SetProc(5);
                    Update_Base_6();
                    SetProc(6);
                    Update_Base_7();
                    SetProc(7);
                    Update_Base_8();
                    SetProc(8);
                    Update_Base_9();
                    SetProc(9);
                    Update_Base_10();
                    SetProc(10);
                    Update_Base_11();
                    SetProc(11);
                    Update_Base_12();
                    SetProc(12);
                    Update_Base_13();
                    SetProc(13);

                    Update_Base_14();
                    SetProc(14);
                    Update_Base_15();
                    SetProc(15);
                    Update_Base_16();
                    SetProc(16);
                    Update_Base_17();
                    SetProc(17);
                    Update_Base_18();
                    SetProc(18);
                    Update_Base_19();
                    SetProc(19);
                    Update_Base_20();
                    SetProc(20);
                    Update_Base_21();
                    SetProc(21);
                    Update_Base_22();
                    SetProc(22);
                    Update_Base_23();
                    SetProc(23);
                    Update_Base_24();
                    SetProc(24);
                    Update_Base_25();
                    SetProc(25);
                    Update_Base_26();
                    SetProc(26);
                    Update_Base_27();
                    SetProc(27);
                    Update_Base_28();
                    SetProc(28);
                    Update_Base_29();
                    SetProc(29);
                    Update_Base_30();
                    SetProc(30);
                    Update_Base_31();
                    SetProc(31);
                    Update_Base_32();
                    SetProc(32);
                    Update_Base_33();
                    SetProc(33);
                    Update_Base_34();
                    SetProc(34);
                    Update_Base_35();
                    SetProc(35);
                    Update_Base_36();
                    SetProc(36);
                    Update_Base_37();
                    SetProc(37);
                    Update_Base_38();
                    SetProc(38);
                    Update_Base_39();
                    SetProc(39);
                    Update_Base_40();
                    SetProc(40);
                    Update_Base_41();
                    SetProc(41);
                    Update_Base_42();
                    SetProc(42);
                    Update_Base_43();
                    SetProc(43);
                    Update_Base_44();
                    SetProc(44);
                    Update_Base_45();
                    SetProc(45);
                    Update_Base_46();
                    SetProc(46);
                    Update_Base_47();
                    SetProc(47);
                    Update_Base_48();
                    SetProc(48);
                    Update_Base_49();
                    SetProc(49);
                    // No SetProc follows this call inside the block; the SetProc(50) after the
                    // block reports it.
                    Update_Base_50();
                }
                // Runs whether or not block 1 ran. After a skipped block the bar jumps from 0
                // straight to 5000/328 = 15 percent.
                SetProc(50);
                // Second block, gated by CheckCapture(2). It mixes Base steps with Retete, Bar and
                // Hotel steps, and their SetProc numbers continue the same count from 51 to 99.
                if (CheckCapture(2))
                {
                    //start 2
                    Update_Base_51();
                    SetProc(51);
                    Update_Base_52();
                    SetProc(52);
                    Update_Base_53();
                    SetProc(53);
                    Update_Base_54();
                    SetProc(54);
                    Update_Base_55();
                    SetProc(55);
                    Update_Base_56();
                    SetProc(56);
                    Update_Base_57();
                    SetProc(57);
                    Update_Base_58();
                    SetProc(58);
                    Update_Base_59();
                    SetProc(59);
                    Update_Base_60();
                    SetProc(60);
                    Update_Base_61();
                    SetProc(61);
                    // From here on, progress numbers no longer match the method suffixes.
                    // Update_Retete_1 is reported as step 62, so the SetProc argument, not the
                    // name, is what counts against totat_updates.
                    Update_Retete_1();
                    SetProc(62);
                    Update_Bar_13();
                    SetProc(63);
                    Update_Bar_14();
                    SetProc(64);
                    Update_Bar_7();
                    SetProc(65);
                    Update_Bar_15();
                    SetProc(66);
                    Update_Base_62();
                    SetProc(67);
                    Update_Base_63();
                    SetProc(68);
                    Update_Base_64();
                    SetProc(69);
                    Update_Base_65();
                    SetProc(70);
                    Update_Base_66();
                    SetProc(71);
                    Update_Base_67();
                    SetProc(72);
                    Update_Base_68();
                    SetProc(73);
                    Update_Base_69();
                    SetProc(74);
                    Update_Base_70();
                    SetProc(75);
                    Update_Base_71();
                    SetProc(76);
                    Update_Base_72();
                    SetProc(77);
                    Update_Base_73();
                    SetProc(78);
                    Update_Base_74();
                    SetProc(79);
                    Update_Hotel_7();
                    SetProc(80);
                    Update_Bar_2();
                    SetProc(81);
                    Update_Bar_3();
                    SetProc(82);
                    Update_Base_75();
                    SetProc(83);
                    Update_Base_76();
                    SetProc(84);
                    Update_Base_77();
                    SetProc(85);
                    Update_Base_78();
                    SetProc(86);
                    Update_Base_79();
                    SetProc(87);
                    Update_Bar_18();
                    SetProc(88);
                    Update_Bar_19();
                    SetProc(89);
                    Update_Bar_24();
                    SetProc(90);
                    Update_Base_80();
                    SetProc(91);
                    Update_Base_81();
                    SetProc(92);
                    Update_Base_82();
                    SetProc(93);
                    Update_Base_83();
                    SetProc(94);
                    Update_Base_84();
                    SetProc(95);
                    Update_Base_85();
                    SetProc(96);
                    Update_Base_86();
                    SetProc(97);
                    Update_Base_87();
                    SetProc(98);
                    Update_Base_88();
                    SetProc(99);
                    Update_Base_89();
                }

                // After block 2, or after skipping it, the bar shows 10000/328 = 30 percent.
                SetProc(100);
                //start 3
                if (CheckCapture(3))
                {


                    // Third block, gated by CheckCapture(3), reports steps 101 to 149. Lettered
                    // methods such as 94a to 94d are called one by one, and each gets its own
                    // progress number.
                    Update_Base_90();
                    SetProc(101);
                    Update_Base_91();
                    SetProc(102);
                    Update_Base_92();
                    SetProc(103);
                    Update_Base_93();
                    SetProc(104);
                    Update_Base_94a();
                    SetProc(105);
                    Update_Base_94b();
                    SetProc(106);
                    Update_Base_94c();
                    SetProc(107);
                    Update_Base_94d();
                    SetProc(108);
                    Update_Base_95();
                    SetProc(109);
                    Update_Base_96();
                    SetProc(110);
                    Update_Base_97();
                    SetProc(111);
                    Update_Base_98();
                    SetProc(112);
                    Update_Base_99();
                    SetProc(113);
                    Update_Base_100();
                    SetProc(114);
                    Update_Base_101();
                    SetProc(115);
                    Update_Base_102();
                    SetProc(116);
                    Update_Base_103();
                    SetProc(117);
                    Update_Base_104();
                    SetProc(118);
                    Update_Base_105();
                    SetProc(119);
                    Update_Base_106();
                    SetProc(120);
                    Update_Base_107();
                    SetProc(121);
                    Update_Base_108();
                    SetProc(122);
                    Update_Base_109();
                    SetProc(123);
                    Update_Base_110();
                    SetProc(124);
                    Update_Base_111();
                    SetProc(125);
                    Update_Base_112();
                    SetProc(126);
                    Update_Base_113();
                    SetProc(127);
                    Update_Base_114();
                    SetProc(128);
                    Update_Base_115();
                    SetProc(129);
                    Update_Base_116();
                    SetProc(130);
                    Update_Base_117();
                    SetProc(131);
                    Update_Base_118();
                    SetProc(132);
                    Update_Base_119();
                    SetProc(133);
                    Update_Base_120();
                    SetProc(134);
                    Update_Base_121();
                    SetProc(135);
                    Update_Base_122();
                    SetProc(136);
                    Update_Base_123();
                    SetProc(136);
                    Update_Base_124();
                    SetProc(137);
                    Update_Base_125();
                    SetProc(138);
                    Update_Base_126();
                    SetProc(139);
                    Update_Base_127();
                    SetProc(140);
                    Update_Base_128();
                    SetProc(141);
                    Update_Base_129();
                    SetProc(142);
                    Update_Base_130();
                    SetProc(143);
                    Update_Base_131();
                    SetProc(144);
                    Update_Base_132();
                    SetProc(145);
                    Update_Base_133();
                    SetProc(146);
                    Update_Base_134();
                    SetProc(147);
                    Update_Base_135();
                    SetProc(148);
                    Update_Base_136();
                    SetProc(149);
                    Update_Base_137();

                }
                //end 3
                SetProc(150);
                // Fourth block, entered after SetProc(150) has set the bar to 15000/328 = 45
                // percent. Deviz, P, FF and RecalcularePlati steps share the same running count as
                // the Base steps.
                if (CheckCapture(4))
                {
                    //start4
                    Update_Deviz_20();
                    SetProc(151);
                    Update_Base_138();
                    SetProc(152);
                    Update_Base_139();
                    SetProc(153);
                    Update_Base_140();
                    SetProc(154);
                    Update_Base_141();
                    SetProc(155);
                    Update_Base_142();
                    SetProc(156);
                    Update_Base_143();
                    SetProc(157);
                    Update_Base_144();
                    SetProc(158);
                    Update_Base_145();
                    SetProc(159);
                    Update_Base_146();
                    SetProc(160);
                    Update_Base_147();
                    SetProc(161);
                    Update_Base_94e();
                    SetProc(162);
                    Update_Base_94f();
                    SetProc(163);
                    Update_Base_148a();
                    SetProc(164);
                    Update_Base_148b();
                    SetProc(165);
                    Update_Base_148c();
                    SetProc(166);
                    Update_P_1();
                    SetProc(166);
                    Update_P_2();
                    SetProc(167);
                    Update_Base_149();
                    SetProc(168);
                    Update_Base_150a();
                    SetProc(169);
                    Update_Base_150b();
                    SetProc(170);
                    Update_Base_150c();
                    SetProc(171);
                    Update_Base_151();
                    SetProc(172);
                    Update_Base_152();
                    SetProc(173);
                    Update_Base_153();
                    SetProc(174);
                    Update_Base_154();
                    SetProc(175);
                    Update_Base_155();
                    SetProc(176);
                    Update_Base_156();
                    SetProc(177);
                    Update_Base_157();
                    SetProc(178);
                    Update_Base_158();
                    SetProc(179);
                    Update_Base_159();
                    SetProc(180);
                    Update_Base_160();
                    SetProc(181);
                    Update_Base_161();
                    SetProc(182);
                    Update_FF_2();
                    SetProc(183);
                    Update_FF_4();
                    SetProc(184);
                    Update_Base_162();
                    SetProc(185);
                    Update_Base_163();
                    SetProc(186);
                    Update_Base_164();
                    SetProc(187);
                    Update_Base_165();
                    SetProc(188);
                    Update_Base_166();
                    SetProc(189);
                    Update_Base_167();
                    SetProc(189);
                    Update_Base_168();
                    SetProc(190);
                    Update_Base_169();
                    SetProc(191);

                    Update_Base_170();
                    SetProc(192);
                    Update_Base_171();
                    SetProc(193);
                    Update_Base_172();
                    SetProc(194);
                    Update_Base_173();
                    SetProc(195);
                    Update_RecalcularePlati();
                    SetProc(196);
                    Update_Base_174();
                    SetProc(197);
                    Update_Base_175();
                    SetProc(198);
                    Update_Base_176();
                    SetProc(199);
                    Update_Base_177();
                    //end 4
                }
                // 20000/328 = 60 percent, whether or not block 4 ran.
                SetProc(200);
                // Fifth block, gated by CheckCapture(5). It covers the steps reported 201 to 249,
                // then Update_Hotel_8.
                if (CheckCapture(5))
                {
                    //start 5
                    Update_Base_178();
                    SetProc(201);
                    Update_Base_179a();
                    SetProc(202);
                    Update_Base_179b();
                    SetProc(203);
                    Update_Base_179c();
                    SetProc(204);
                    Update_Base_180();
                    SetProc(204);
                    Update_Base_181a();
                    SetProc(205);
                    Update_Base_181b();
                    SetProc(206);
                    Update_Base_182();
                    SetProc(207);
                    Update_Base_183();
                    SetProc(208);
                    Update_Base_184();
                    SetProc(209);
                    Update_Base_185();
                    SetProc(210);
                    Update_Base_186();
                    SetProc(211);
                    Update_Base_187();
                    SetProc(212);
                    Update_Base_188();
                    SetProc(213);
                    Update_Base_189();
                    SetProc(214);
                    Update_Base_190();
                    SetProc(215);
                    Update_Base_191();
                    SetProc(216);
                    Update_Hotel_20();
                    SetProc(217);
                    Update_Base_192();
                    SetProc(218);
                    Update_Base_193();
                    SetProc(219);
                    Update_Base_194();
                    SetProc(220);
                    Update_Base_195();
                    SetProc(221);
                    Update_Base_196();
                    SetProc(222);
                    Update_Base_197();
                    SetProc(223);
                    Update_Base_198();
                    SetProc(224);
                    Update_Base_199();
                    SetProc(225);
                    Update_Base_200();
                    SetProc(226);
                    Update_Base_201();
                    SetProc(227);
                    Update_Base_202();
                    SetProc(228);
                    Update_Base_203();
                    SetProc(229);
                    Update_Base_204();
                    SetProc(230);
                    Update_Base_194_5();
                    SetProc(231);
                    Update_Base_179_5();
                    SetProc(232);
                    Update_Base_181_5();
                    SetProc(232);
                    Update_Base_205();
                    SetProc(233);
                    Update_Base_206();
                    SetProc(234);
                    Update_Base_207();
                    SetProc(235);
                    Update_Base_208();
                    SetProc(236);
                    Update_Base_209();
                    SetProc(237);
                    Update_Base_210();
                    SetProc(238);
                    Update_Base_211();
                    SetProc(239);
                    Update_Base_212();
                    SetProc(240);
                    Update_Base_213();
                    SetProc(241);
                    Update_Tva19_1();
                    SetProc(242);
                    Update_Tva19_2();
                    SetProc(243);
                    Update_Base_214();
                    SetProc(244);
                    Update_Base_215();
                    SetProc(245);
                    Update_Base_216();
                    SetProc(246);
                    Update_Base_217();
                    SetProc(247);
                    Update_Base_218();
                    SetProc(248);
                    Update_Base_219();
                    SetProc(249);
                    Update_Hotel_8();
                    //end 5
                }
                // 25000/328 = 76 percent; the remainder of 72 is dropped by integer division.
                SetProc(250);
                // Sixth block, gated by CheckCapture(6). It is the last one that CheckCapture can
                // switch off.
                if (CheckCapture(6))
                {
                    //start 6
                    Update_Base_Feedback1();
                    SetProc(251);
                    Update_Base_220();
                    SetProc(252);
                    Update_Base_221();
                    SetProc(253);
                    Update_Base_222();
                    SetProc(254);
                    Update_Base_224();
                    SetProc(255);
                    SetProc(256);
                    Update_Base_210a();
                    SetProc(257);
                    Update_IDX1();
                    SetProc(258);
                    Update_Base_225();
                    SetProc(259);
                    Update_Base_226();
                    SetProc(260);
                    Update_Base_227();
                    SetProc(261);
                    Update_IDX2();
                    SetProc(262);
                    Update_IDX3();
                    SetProc(263);
                    Update_Base_228();
                    SetProc(264);
                    Update_Bar_28();
                    Update_Base_229();
                    SetProc(265);
                    Update_Base_230();
                    SetProc(266);
                    Update_Base_231();
                    SetProc(267);
                    Update_Base_232();
                    SetProc(268);
                    Update_Base_233();
                    SetProc(269);
                    Update_Base_234();
                    SetProc(270);
                    Update_Base_235();
                    SetProc(271);
                    Update_Base_236();
                    SetProc(272);
                    Update_Base_237();
                    SetProc(273);
                    Update_Base_238();
                    SetProc(274);
                    Update_Base_239();
                    SetProc(275);
                    Update_Base_240();
                    SetProc(276);
                    Update_Base_241();
                    SetProc(277);
                    Update_Base_242();
                    SetProc(278);
                    Update_Base_243();
                    SetProc(279);
                    Update_Base_244();
                    SetProc(280);
                    Update_Base_245();
                    SetProc(281);
                    Update_Base_246();
                    SetProc(282);
                    Update_Base_247();
                    SetProc(283);
                    Update_Base_248();
                    SetProc(284);
                    Update_Base_249();
                    SetProc(285);
                    Update_Base_250();
                    SetProc(286);
                    Update_Base_251();
                    SetProc(287);
                    //end 6
                }
                // The rest of the chain, through step 328, sits outside any CheckCapture test. It
                // runs on every call of DoUpdate that gets this far, and no block number can skip
                // it.
                Update_Base_252();
                SetProc(288);
                Update_Base_253();
                SetProc(289);
                Update_Base_254();
                SetProc(290);
                Update_Base_255();
                SetProc(291);
                Update_Base_256();
                SetProc(292);
                Update_Base_257();
                SetProc(293);
                Update_Base_258();
                SetProc(294);
                Update_Base_259();
                SetProc(295);
                Update_Base_260();
                SetProc(296);
                Update_Base_261();
                SetProc(297);
                Update_Base_262();
                SetProc(298);
                Update_Base_263();
                SetProc(299);
                Update_Base_264();
                SetProc(300);
                Update_Base_265();
                SetProc(301);
                Update_Base_266();
                SetProc(302);
                Update_Base_267();
                SetProc(303);
                Update_Base_268();
                SetProc(304);
                Update_Base_269();
                SetProc(305);
                Update_Base_270();
                SetProc(306);
                Update_Base_271();
                SetProc(307);
                Update_Base_272();
                SetProc(308);
                Update_Base_273();
                SetProc(309);
                Update_Base_274();
                SetProc(310);
                Update_Base_275();
                SetProc(311);
                Update_Base_276();
                SetProc(312);
                Update_FF_Inv();
                SetProc(313);
                Update_Base_277();
                SetProc(314);
                Update_Base_278();
                SetProc(315);
                Update_Base_279();
                SetProc(316);
                Update_Base_280();
                SetProc(317);
                Update_Base_281();
                SetProc(318);
                Update_Base_282();
                SetProc(319);
                Update_Base_283();
                SetProc(320);
                Update_Base_284();
                SetProc(321);
                Update_Base_285();
                SetProc(322);
                Update_Base_286();
                SetProc(323);
                Update_Base_287();
                SetProc(324);
                Update_Base_288();
                SetProc(325);
                Update_Base_289();
                SetProc(326);
                Update_Base_290();
                SetProc(327);
                Update_Base_291();
                // 32800/328 = 100, the bar's full value.
                SetProc(328);
            }
            catch
            (Exception e)
            {
                // Joins the method tag and the full exception text, stack trace included, with no
                // separator between them.
                mylog.LogMessage("SelfUpdate::DoUpdate" + e.ToString());

            }
            // Reached both after the last step and after a caught exception, so the form closes
            // either way once the chain stops.
            this.Close();

        }

        /// <summary>
        /// Moves the progress bar and label to step val. The dialogs of Update_RecalcularePlati and
        /// Update_Base_177 aside, this is the only visible feedback during the update.
        /// </summary>
        void SetProc(int val)
        {
            // The product and the division are done in int before the conversion to decimal, so
            // the fraction is already gone. For val 164, 16400/328 = 50 exactly; for val 165,
            // 16500/328 = 50, with the .30 lost. Math.Round therefore never has a fraction to
            // round.
            decimal procent = val * 100 / totat_updates;
            // The value must stay within the bar's 0 to 100 range. A val below zero or above
            // totat_updates would make this assignment throw ArgumentOutOfRangeException.
            progress_m.Value = (int)Math.Round(procent);
            // The label shows the raw step number, not the percentage, so a skipped block shows up
            // as a jump in both.
            lbl_progress.Text = "Verificare proces ID: " + val;
            // Refresh repaints the label at once, so the new text appears even though the thread
            // goes straight on to the next step without processing window messages.
            lbl_progress.Refresh();
        }


        #region baze_date
        /// <summary>
        /// Step 1: changes FACTURI_PROD.CANTITATEA to NUMERIC(15, 3), which allows 15 digits with 3
        /// after the point, such as 123456789012.345. The ALTER runs once per marker: the marker
        /// file is checked first and is written only after the ALTER succeeds.
        /// </summary>
        void Update_Base_1()
        {
            try
            {
                // The marker name carries 1000 plus the step number: step 1 uses 1001 and step 13
                // uses 1013. A new step reusing an existing marker name would be treated as
                // already done and never run.
                string pPath1 = vfu.root_path + "/update_q_1001_x.log";

                // A present marker means the step is finished, so DoUpdate can be called
                // repeatedly without repeating the ALTER. Deleting the file makes this step run
                // again on the next call.
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE FACTURI_PROD  ALTER COLUMN CANTITATEA TYPE NUMERIC(15, 3)";
                    // The command comes from the shared connection and is given no explicit
                    // transaction here.
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    // If this throws, control goes to the catch before the marker is written, so
                    // the step is attempted again on the next run.
                    command.ExecuteNonQuery();
                    command.Dispose();
                    // AppendText creates the marker when it is missing. It is reached only after
                    // ExecuteNonQuery returned normally.
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    // Only the file's existence is checked later. The timestamp and the warning
                    // line are for a person looking in the folder.
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    // Logged after the marker is written, so this entry means both the ALTER and
                    // the marker succeeded.
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed, so DoUpdate moves on to SetProc(1) and step 2
                // even when step 1 failed.
                mylog.LogMessage("SelfUpdate::Base1" + e.ToString());

            }

        }

        /// <summary>
        /// Step 2, marker update_q_1002_x.log: gives AVIZE_PROD.CANTITATEA the same NUMERIC(15, 3)
        /// type that step 1 gives FACTURI_PROD, with the same check, execute, mark and log
        /// sequence.
        /// </summary>
        void Update_Base_2()
        {
            try
            {
                string pPath1 = vfu.root_path +
                    "/update_q_1002_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE AVIZE_PROD ALTER COLUMN CANTITATEA TYPE NUMERIC(15, 3)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }


            }
            catch (Exception e)
            {
                // The tag names the step, so a failed ALTER can be matched to its table and column
                // in the log.
                mylog.LogMessage("SelfUpdate::Base2" + e.ToString());

            }
        }

        /// <summary>
        /// Step 3, marker 1003: AVIZE_PROD.PRET_ORIG becomes NUMERIC(15, 2). A scale of 2 leaves 13
        /// digits before the point, for example 1234567890123.45.
        /// </summary>
        void Update_Base_3()
        {
            try
            {
                string pPath1 = vfu.root_path +
                    "/update_q_1003_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE AVIZE_PROD ALTER COLUMN PRET_ORIG TYPE NUMERIC(15, 2)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }


            }
            catch (Exception e)
            {
                // A failure leaves no marker 1003, so this ALTER is tried again on every later run
                // until it succeeds.
                mylog.LogMessage("SelfUpdate::Base3" + e.ToString());

            }
        }

        /// <summary>
        /// Step 4, marker 1004: AVIZE_PROD.PRET_FINAL_FARA_TVA becomes NUMERIC(15, 2). It is the
        /// second of three AVIZE_PROD columns, steps 3 to 5, given scale 2.
        /// </summary>
        void Update_Base_4()
        {
            try
            {
                string pPath1 = vfu.root_path +
                    "/update_q_1004_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE AVIZE_PROD ALTER COLUMN PRET_FINAL_FARA_TVA TYPE NUMERIC(15, 2)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base4" + e.ToString());

            }
        }

        /// <summary>
        /// Step 5, marker 1005: AVIZE_PROD.DISCOUNT_VIZIBIL becomes NUMERIC(15, 2), the last of the
        /// three scale-2 columns in that table.
        /// </summary>
        void Update_Base_5()
        {
            try
            {
                string pPath1 = vfu.root_path + "/update_q_1005_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE AVIZE_PROD ALTER COLUMN DISCOUNT_VIZIBIL TYPE NUMERIC(15, 2)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base5" + e.ToString());

            }
        }

        /// <summary>
        /// Step 6, marker 1006: PROFORME_PROD.CANTITATEA becomes NUMERIC(15, 3). With steps 1 and
        /// 2, all three quantity columns changed here end up with the same type.
        /// </summary>
        void Update_Base_6()
        {
            try
            {
                string pPath1 = vfu.root_path +
                "/update_q_1006_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE PROFORME_PROD ALTER COLUMN CANTITATEA TYPE NUMERIC(15, 3)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base6" + e.ToString());


            }
        }

        /// <summary>
        /// Step 7, marker 1007: FACTURI.NOTA becomes VARCHAR(3000), holding up to 3000 characters.
        /// Steps 8 and 9 apply the same type to AVIZE and PROFORME.
        /// </summary>
        void Update_Base_7()
        {
            try
            {
                string pPath1 = vfu.root_path + "/update_q_1007_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE FACTURI ALTER COLUMN NOTA TYPE VARCHAR(3000)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {

                mylog.LogMessage("SelfUpdate::Base7" + e.ToString());
            }
        }

        /// <summary>
        /// Step 8, marker 1008: AVIZE.NOTA becomes VARCHAR(3000), matching FACTURI.NOTA from step
        /// 7.
        /// </summary>
        void Update_Base_8()
        {
            try
            {
                string pPath1 = vfu.root_path + "/update_q_1008_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE AVIZE ALTER COLUMN NOTA TYPE VARCHAR(3000)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {

                mylog.LogMessage("SelfUpdate::Base8" + e.ToString());
            }
        }
        /// <summary>
        /// Step 9, marker 1009: PROFORME.NOTA becomes VARCHAR(3000), completing the set begun in
        /// step 7.
        /// </summary>
        void Update_Base_9()
        {
            try
            {
                string pPath1 = vfu.root_path + "/update_q_1009_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE PROFORME ALTER COLUMN NOTA TYPE VARCHAR(3000)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {

                mylog.LogMessage("SelfUpdate::Base9" + e.ToString());
            }
        }

        /// <summary>
        /// Step 10, marker 1010: FACTURI_PROD.TVA_VAL becomes NUMERIC(15, 4). Four decimals leave
        /// 11 digits before the point, for example 12345678901.2345.
        /// </summary>
        void Update_Base_10()
        {
            try
            {
                string pPath1 = vfu.root_path + "/update_q_1010_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE FACTURI_PROD ALTER COLUMN TVA_VAL TYPE NUMERIC(15, 4)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base10" + e.ToString());


            }
        }

        /// <summary>
        /// Step 11, marker 1011: FACTURI_PROD.PRET_ORIG becomes NUMERIC(15, 4). AVIZE_PROD's column
        /// of the same name gets scale 2 in step 3, so the two tables keep different numbers of
        /// decimals.
        /// </summary>
        void Update_Base_11()
        {
            try
            {
                string pPath1 = vfu.root_path + "/update_q_1011_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE FACTURI_PROD ALTER COLUMN PRET_ORIG TYPE NUMERIC(15, 4)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {

                mylog.LogMessage("SelfUpdate::Base11" + e.ToString());
            }
        }

        /// <summary>
        /// Step 12, marker 1012: FACTURI_PROD.PRET_FINAL_FARA_TVA becomes NUMERIC(15, 4), again
        /// with two more decimals than the AVIZE_PROD column of the same name from step 4.
        /// </summary>
        void Update_Base_12()
        {
            try
            {
                string pPath1 = vfu.root_path + "/update_q_1012_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE FACTURI_PROD ALTER COLUMN PRET_FINAL_FARA_TVA TYPE NUMERIC(15, 4)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {

                mylog.LogMessage("SelfUpdate::Base12" + e.ToString());
            }
        }

        /// <summary>
        /// Step 13, marker 1013: PROFORME_PROD.TVA_VAL becomes NUMERIC(15, 4), the same type that
        /// step 10 gives FACTURI_PROD.TVA_VAL.
        /// </summary>
        void Update_Base_13()
        {
            try
            {
                string pPath1 = vfu.root_path + "/update_q_1013_x.log";
                if (!File.Exists(pPath1))
                {
                    string sql = @"ALTER TABLE PROFORME_PROD ALTER COLUMN TVA_VAL TYPE NUMERIC(15, 4)";
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    StreamWriter fp_file = System.IO.File.AppendText(pPath1);
                    fp_file.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fp_file.WriteLine("DO NOT DELETE THIS FILE!");
                    fp_file.Close();
                    fp_file.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }
            }
            catch (Exception e)
            {

                // As in the other steps, the failure is only logged. DoUpdate continues with
                // SetProc(13) and Update_Base_14.
                mylog.LogMessage("SelfUpdate::Base13" + e.ToString());
            }
        }



        #endregion
    }
}
