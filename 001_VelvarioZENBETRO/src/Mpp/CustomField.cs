/*
 * Holds the settings of one custom field slot: its name, attribute kind and graphical indicators,
 * plus internal calculation, rollup and value-display settings. The class also fills a file's task
 * and resource slot tables with fresh default slots. CreateCustomFields clears both tables of the
 * given MPPFile, then adds one new CustomField for each fixed numeric key, so anything stored in
 * either table before the call is gone afterwards. Each slot starts with the defaults set by the
 * internal constructor, which only code in this assembly can call. The nested enums supply the
 * numeric codes that the settings fields hold.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Binary serialization through this attribute covers every field, public and internal alike,
    /// so Calculation, Rollup and Value are carried along with Name. A field whose type is not
    /// itself serializable would make serializing the whole instance fail.
    /// </summary>
    [Serializable]
    public class CustomField
    {
        /// <summary>
        /// The name of the custom field.
        /// </summary>
        public string Name;

        /// <summary>
        /// Being internal, this field cannot be read or set from outside the assembly, unlike Name,
        /// CustomAttribute and Indicators. The constructor starts it at None.
        /// </summary>
        internal Calculations Calculation;

        /// <summary>
        /// The custom attributes of the custom field.
        /// </summary>
        public CustomAttributes CustomAttribute;

        /// <summary>
        /// The graphical indicators of the custom field.
        /// </summary>
        public GraphicalIndicators Indicators;

        /// <summary>
        /// The constructor never assigns this field, so a new slot keeps the enum default of 0,
        /// which is Rollups.Maximum rather than a "no rollup" value. That Maximum is what the field
        /// holds and what gets serialized, even while Calculation is None.
        /// </summary>
        internal Rollups Rollup;

        /// <summary>
        /// Starts at Data, whose value is 0, so the explicit assignment in the constructor gives
        /// the same result a bare field would have.
        /// </summary>
        internal Values Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomField"/> class.
        /// </summary>
        internal CustomField()
        {
            // Name starts as a string object rather than null, so code that reads it before a name
            // is set does not get a null reference.
            Name = "";
            // A new slot has neither a value list nor a formula attached, since both are distinct
            // nonzero codes in CustomAttributes.
            CustomAttribute = CustomAttributes.None;
            // Together with CustomAttribute at None, this leaves a new slot with no computed value
            // of either kind.
            Calculation = Calculations.None;
            // Indicators and Rollup are not assigned here and keep whatever default their types
            // have.
            Value = Values.Data;
        }

        /// <summary>
        /// Creates the custom fields for both resources and tasks.
        /// </summary>
        internal static void CreateCustomFields(Mpp.MPPFile file)
        {
            // Every key gets its own new CustomField instance. Reusing one instance would make
            // edits to one slot show up in every slot that shares it. The keys are not contiguous
            // and are grouped in short runs, so each key must be kept exactly as written. Calling
            // this method again (the XML import does, on a file that has its slots) starts the
            // slots anew. This list registers 130 task slots.
            file.Task_Custom_Fields.Clear();
            // Both tables are emptied before any Add, so no key added below can meet an existing
            // entry under the same number. Every slot afterwards is a brand-new instance with
            // constructor defaults, and clearing only one table would leave the two out of step.
            file.Resource_Custom_Fields.Clear();
            // The first task run adds keys 51, 54, 57, 60 and 63 in steps of 3, then 66 to 70. The
            // gaps 52, 53, 55 and so on are filled further down, so in the end every key from 51
            // through 70 has a slot.
            file.Task_Custom_Fields.Add(51, new CustomField());
            file.Task_Custom_Fields.Add(54, new CustomField());
            file.Task_Custom_Fields.Add(57, new CustomField());
            file.Task_Custom_Fields.Add(60, new CustomField());
            file.Task_Custom_Fields.Add(63, new CustomField());
            file.Task_Custom_Fields.Add(66, new CustomField());
            file.Task_Custom_Fields.Add(67, new CustomField());
            file.Task_Custom_Fields.Add(68, new CustomField());
            file.Task_Custom_Fields.Add(69, new CustomField());
            file.Task_Custom_Fields.Add(70, new CustomField());
            // Keys 317 to 336 form a run of 20. With the runs starting at 282, 302, 275, 265, 292
            // and 258 below, the task keys cover every number from 258 through 336, which is 79
            // slots in all (7 + 10 + 7 + 10 + 10 + 15 + 20).
            file.Task_Custom_Fields.Add(317, new CustomField());
            file.Task_Custom_Fields.Add(318, new CustomField());
            file.Task_Custom_Fields.Add(319, new CustomField());
            file.Task_Custom_Fields.Add(320, new CustomField());
            file.Task_Custom_Fields.Add(321, new CustomField());
            file.Task_Custom_Fields.Add(322, new CustomField());
            file.Task_Custom_Fields.Add(323, new CustomField());
            file.Task_Custom_Fields.Add(324, new CustomField());
            file.Task_Custom_Fields.Add(325, new CustomField());
            file.Task_Custom_Fields.Add(326, new CustomField());
            file.Task_Custom_Fields.Add(327, new CustomField());
            file.Task_Custom_Fields.Add(328, new CustomField());
            file.Task_Custom_Fields.Add(329, new CustomField());
            file.Task_Custom_Fields.Add(330, new CustomField());
            file.Task_Custom_Fields.Add(331, new CustomField());
            file.Task_Custom_Fields.Add(332, new CustomField());
            file.Task_Custom_Fields.Add(333, new CustomField());
            file.Task_Custom_Fields.Add(334, new CustomField());
            file.Task_Custom_Fields.Add(335, new CustomField());
            file.Task_Custom_Fields.Add(336, new CustomField());
            // These ten keys are the ones the first run skipped: 52, 53, 55, 56, 58, 59, 61, 62,
            // 64 and 65. Adding them here rather than in ascending order changes only the order of
            // insertion, not which keys exist.
            file.Task_Custom_Fields.Add(52, new CustomField());
            file.Task_Custom_Fields.Add(53, new CustomField());
            file.Task_Custom_Fields.Add(55, new CustomField());
            file.Task_Custom_Fields.Add(56, new CustomField());
            file.Task_Custom_Fields.Add(58, new CustomField());
            file.Task_Custom_Fields.Add(59, new CustomField());
            file.Task_Custom_Fields.Add(61, new CustomField());
            file.Task_Custom_Fields.Add(62, new CustomField());
            file.Task_Custom_Fields.Add(64, new CustomField());
            file.Task_Custom_Fields.Add(65, new CustomField());
            file.Task_Custom_Fields.Add(282, new CustomField());
            file.Task_Custom_Fields.Add(283, new CustomField());
            file.Task_Custom_Fields.Add(284, new CustomField());
            file.Task_Custom_Fields.Add(285, new CustomField());
            file.Task_Custom_Fields.Add(286, new CustomField());
            file.Task_Custom_Fields.Add(287, new CustomField());
            file.Task_Custom_Fields.Add(288, new CustomField());
            file.Task_Custom_Fields.Add(289, new CustomField());
            file.Task_Custom_Fields.Add(290, new CustomField());
            file.Task_Custom_Fields.Add(291, new CustomField());
            // Keys 87 to 91 are a run of five, and 103 to 105 and 106 to 108 further down are runs
            // of three. These lie outside the larger ranges 51 to 70, 72 to 81 and 258 to 336.
            file.Task_Custom_Fields.Add(87, new CustomField());
            file.Task_Custom_Fields.Add(88, new CustomField());
            file.Task_Custom_Fields.Add(89, new CustomField());
            file.Task_Custom_Fields.Add(90, new CustomField());
            file.Task_Custom_Fields.Add(91, new CustomField());
            file.Task_Custom_Fields.Add(302, new CustomField());
            file.Task_Custom_Fields.Add(303, new CustomField());
            file.Task_Custom_Fields.Add(304, new CustomField());
            file.Task_Custom_Fields.Add(305, new CustomField());
            file.Task_Custom_Fields.Add(306, new CustomField());
            file.Task_Custom_Fields.Add(307, new CustomField());
            file.Task_Custom_Fields.Add(308, new CustomField());
            file.Task_Custom_Fields.Add(309, new CustomField());
            file.Task_Custom_Fields.Add(310, new CustomField());
            file.Task_Custom_Fields.Add(311, new CustomField());
            file.Task_Custom_Fields.Add(312, new CustomField());
            file.Task_Custom_Fields.Add(313, new CustomField());
            file.Task_Custom_Fields.Add(314, new CustomField());
            file.Task_Custom_Fields.Add(315, new CustomField());
            file.Task_Custom_Fields.Add(316, new CustomField());
            file.Task_Custom_Fields.Add(103, new CustomField());
            file.Task_Custom_Fields.Add(104, new CustomField());
            file.Task_Custom_Fields.Add(105, new CustomField());
            file.Task_Custom_Fields.Add(275, new CustomField());
            file.Task_Custom_Fields.Add(276, new CustomField());
            file.Task_Custom_Fields.Add(277, new CustomField());
            file.Task_Custom_Fields.Add(278, new CustomField());
            file.Task_Custom_Fields.Add(279, new CustomField());
            file.Task_Custom_Fields.Add(280, new CustomField());
            file.Task_Custom_Fields.Add(281, new CustomField());
            file.Task_Custom_Fields.Add(265, new CustomField());
            file.Task_Custom_Fields.Add(266, new CustomField());
            file.Task_Custom_Fields.Add(267, new CustomField());
            file.Task_Custom_Fields.Add(268, new CustomField());
            file.Task_Custom_Fields.Add(269, new CustomField());
            file.Task_Custom_Fields.Add(270, new CustomField());
            file.Task_Custom_Fields.Add(271, new CustomField());
            file.Task_Custom_Fields.Add(272, new CustomField());
            file.Task_Custom_Fields.Add(273, new CustomField());
            file.Task_Custom_Fields.Add(274, new CustomField());
            // Keys 416 to 434 go up in steps of 2, so an odd key such as 417 has no task slot, and
            // a lookup for it in this table finds nothing.
            file.Task_Custom_Fields.Add(416, new CustomField());
            file.Task_Custom_Fields.Add(418, new CustomField());
            file.Task_Custom_Fields.Add(420, new CustomField());
            file.Task_Custom_Fields.Add(422, new CustomField());
            file.Task_Custom_Fields.Add(424, new CustomField());
            file.Task_Custom_Fields.Add(426, new CustomField());
            file.Task_Custom_Fields.Add(428, new CustomField());
            file.Task_Custom_Fields.Add(430, new CustomField());
            file.Task_Custom_Fields.Add(432, new CustomField());
            file.Task_Custom_Fields.Add(434, new CustomField());
            // Keys 72 to 81 are a run of ten. Key 71 is never added to the task table, so 51 to 70
            // and 72 to 81 stay separate ranges. Counting every run gives 20 + 79 + 5 + 3 + 3 + 10
            // + 10 = 130 task keys.
            file.Task_Custom_Fields.Add(72, new CustomField());
            file.Task_Custom_Fields.Add(73, new CustomField());
            file.Task_Custom_Fields.Add(74, new CustomField());
            file.Task_Custom_Fields.Add(75, new CustomField());
            file.Task_Custom_Fields.Add(76, new CustomField());
            file.Task_Custom_Fields.Add(77, new CustomField());
            file.Task_Custom_Fields.Add(78, new CustomField());
            file.Task_Custom_Fields.Add(79, new CustomField());
            file.Task_Custom_Fields.Add(80, new CustomField());
            file.Task_Custom_Fields.Add(81, new CustomField());
            file.Task_Custom_Fields.Add(292, new CustomField());
            file.Task_Custom_Fields.Add(293, new CustomField());
            file.Task_Custom_Fields.Add(294, new CustomField());
            file.Task_Custom_Fields.Add(295, new CustomField());
            file.Task_Custom_Fields.Add(296, new CustomField());
            file.Task_Custom_Fields.Add(297, new CustomField());
            file.Task_Custom_Fields.Add(298, new CustomField());
            file.Task_Custom_Fields.Add(299, new CustomField());
            file.Task_Custom_Fields.Add(300, new CustomField());
            file.Task_Custom_Fields.Add(301, new CustomField());
            // This run follows on from 103 to 105 added above, so 103 through 108 is one range
            // split over two places in the list.
            file.Task_Custom_Fields.Add(106, new CustomField());
            file.Task_Custom_Fields.Add(107, new CustomField());
            file.Task_Custom_Fields.Add(108, new CustomField());
            file.Task_Custom_Fields.Add(258, new CustomField());
            file.Task_Custom_Fields.Add(259, new CustomField());
            file.Task_Custom_Fields.Add(260, new CustomField());
            file.Task_Custom_Fields.Add(261, new CustomField());
            file.Task_Custom_Fields.Add(262, new CustomField());
            file.Task_Custom_Fields.Add(263, new CustomField());
            file.Task_Custom_Fields.Add(264, new CustomField());

            // The resource table is a separate key space. Numbers such as 103 to 108 and the even
            // numbers 278 to 296 appear in both this table and the task table, each pointing to
            // its own instance, so a key only identifies a slot together with the table it is
            // looked up in. Keys 8, 9 and 30 to 32 are small runs standing on their own.
            file.Resource_Custom_Fields.Add(8, new CustomField());
            file.Resource_Custom_Fields.Add(9, new CustomField());
            file.Resource_Custom_Fields.Add(30, new CustomField());
            file.Resource_Custom_Fields.Add(31, new CustomField());
            file.Resource_Custom_Fields.Add(32, new CustomField());
            file.Resource_Custom_Fields.Add(97, new CustomField());
            file.Resource_Custom_Fields.Add(98, new CustomField());
            file.Resource_Custom_Fields.Add(99, new CustomField());
            file.Resource_Custom_Fields.Add(100, new CustomField());
            file.Resource_Custom_Fields.Add(101, new CustomField());
            file.Resource_Custom_Fields.Add(225, new CustomField());
            file.Resource_Custom_Fields.Add(226, new CustomField());
            file.Resource_Custom_Fields.Add(227, new CustomField());
            file.Resource_Custom_Fields.Add(228, new CustomField());
            file.Resource_Custom_Fields.Add(229, new CustomField());
            file.Resource_Custom_Fields.Add(230, new CustomField());
            file.Resource_Custom_Fields.Add(231, new CustomField());
            file.Resource_Custom_Fields.Add(232, new CustomField());
            file.Resource_Custom_Fields.Add(233, new CustomField());
            file.Resource_Custom_Fields.Add(234, new CustomField());
            file.Resource_Custom_Fields.Add(235, new CustomField());
            file.Resource_Custom_Fields.Add(236, new CustomField());
            file.Resource_Custom_Fields.Add(237, new CustomField());
            file.Resource_Custom_Fields.Add(238, new CustomField());
            file.Resource_Custom_Fields.Add(239, new CustomField());
            file.Resource_Custom_Fields.Add(240, new CustomField());
            file.Resource_Custom_Fields.Add(241, new CustomField());
            file.Resource_Custom_Fields.Add(242, new CustomField());
            file.Resource_Custom_Fields.Add(243, new CustomField());
            file.Resource_Custom_Fields.Add(244, new CustomField());
            // Keys 102 to 106 and 107 to 111 are added interleaved, pairing each key with the one
            // five above it: 102 with 107, 103 with 108, and so on. Only the insertion order
            // differs from a plain run, and the resulting key set is 102 through 111.
            file.Resource_Custom_Fields.Add(102, new CustomField());
            file.Resource_Custom_Fields.Add(107, new CustomField());
            file.Resource_Custom_Fields.Add(103, new CustomField());
            file.Resource_Custom_Fields.Add(108, new CustomField());
            file.Resource_Custom_Fields.Add(104, new CustomField());
            file.Resource_Custom_Fields.Add(109, new CustomField());
            file.Resource_Custom_Fields.Add(105, new CustomField());
            file.Resource_Custom_Fields.Add(110, new CustomField());
            file.Resource_Custom_Fields.Add(106, new CustomField());
            file.Resource_Custom_Fields.Add(111, new CustomField());
            // The same pairing pattern, now with a gap of 30: 220 with 190, 221 with 191, up to
            // 224 with 194. Together with 225 to 244 above and the runs at 195 and 205, this
            // covers every key from 190 through 244 without overlap.
            file.Resource_Custom_Fields.Add(220, new CustomField());
            file.Resource_Custom_Fields.Add(190, new CustomField());
            file.Resource_Custom_Fields.Add(221, new CustomField());
            file.Resource_Custom_Fields.Add(191, new CustomField());
            file.Resource_Custom_Fields.Add(222, new CustomField());
            file.Resource_Custom_Fields.Add(192, new CustomField());
            file.Resource_Custom_Fields.Add(223, new CustomField());
            file.Resource_Custom_Fields.Add(193, new CustomField());
            file.Resource_Custom_Fields.Add(224, new CustomField());
            file.Resource_Custom_Fields.Add(194, new CustomField());
            file.Resource_Custom_Fields.Add(112, new CustomField());
            file.Resource_Custom_Fields.Add(113, new CustomField());
            file.Resource_Custom_Fields.Add(114, new CustomField());
            file.Resource_Custom_Fields.Add(115, new CustomField());
            file.Resource_Custom_Fields.Add(116, new CustomField());
            file.Resource_Custom_Fields.Add(205, new CustomField());
            file.Resource_Custom_Fields.Add(206, new CustomField());
            file.Resource_Custom_Fields.Add(207, new CustomField());
            file.Resource_Custom_Fields.Add(208, new CustomField());
            file.Resource_Custom_Fields.Add(209, new CustomField());
            file.Resource_Custom_Fields.Add(210, new CustomField());
            file.Resource_Custom_Fields.Add(211, new CustomField());
            file.Resource_Custom_Fields.Add(212, new CustomField());
            file.Resource_Custom_Fields.Add(213, new CustomField());
            file.Resource_Custom_Fields.Add(214, new CustomField());
            file.Resource_Custom_Fields.Add(215, new CustomField());
            file.Resource_Custom_Fields.Add(216, new CustomField());
            file.Resource_Custom_Fields.Add(217, new CustomField());
            file.Resource_Custom_Fields.Add(218, new CustomField());
            file.Resource_Custom_Fields.Add(219, new CustomField());
            // This run joins 97 to 101, 102 to 111 and 112 to 116 into one unbroken range, 97
            // through 119. Keys 120 to 122 get no resource slot.
            file.Resource_Custom_Fields.Add(117, new CustomField());
            file.Resource_Custom_Fields.Add(118, new CustomField());
            file.Resource_Custom_Fields.Add(119, new CustomField());
            file.Resource_Custom_Fields.Add(183, new CustomField());
            file.Resource_Custom_Fields.Add(184, new CustomField());
            file.Resource_Custom_Fields.Add(185, new CustomField());
            file.Resource_Custom_Fields.Add(186, new CustomField());
            file.Resource_Custom_Fields.Add(187, new CustomField());
            file.Resource_Custom_Fields.Add(188, new CustomField());
            file.Resource_Custom_Fields.Add(189, new CustomField());
            // Together with the runs at 166 and 183, this links up with 190 onward to give the
            // range 166 through 244, which is 79 keys.
            file.Resource_Custom_Fields.Add(173, new CustomField());
            file.Resource_Custom_Fields.Add(174, new CustomField());
            file.Resource_Custom_Fields.Add(175, new CustomField());
            file.Resource_Custom_Fields.Add(176, new CustomField());
            file.Resource_Custom_Fields.Add(177, new CustomField());
            file.Resource_Custom_Fields.Add(178, new CustomField());
            file.Resource_Custom_Fields.Add(179, new CustomField());
            file.Resource_Custom_Fields.Add(180, new CustomField());
            file.Resource_Custom_Fields.Add(181, new CustomField());
            file.Resource_Custom_Fields.Add(182, new CustomField());
            // Keys 278 to 296 step by 2, so the odd numbers between them have no resource slot.
            // All ten of these numbers are also keys in the task table.
            file.Resource_Custom_Fields.Add(278, new CustomField());
            file.Resource_Custom_Fields.Add(280, new CustomField());
            file.Resource_Custom_Fields.Add(282, new CustomField());
            file.Resource_Custom_Fields.Add(284, new CustomField());
            file.Resource_Custom_Fields.Add(286, new CustomField());
            file.Resource_Custom_Fields.Add(288, new CustomField());
            file.Resource_Custom_Fields.Add(290, new CustomField());
            file.Resource_Custom_Fields.Add(292, new CustomField());
            file.Resource_Custom_Fields.Add(294, new CustomField());
            file.Resource_Custom_Fields.Add(296, new CustomField());
            // Keys 127 to 135 are added before 126, so insertion is not ascending here, but the
            // set is 126 through 135. With 123 to 125 below, it forms the range 123 to 135.
            file.Resource_Custom_Fields.Add(127, new CustomField());
            file.Resource_Custom_Fields.Add(128, new CustomField());
            file.Resource_Custom_Fields.Add(129, new CustomField());
            file.Resource_Custom_Fields.Add(130, new CustomField());
            file.Resource_Custom_Fields.Add(131, new CustomField());
            file.Resource_Custom_Fields.Add(132, new CustomField());
            file.Resource_Custom_Fields.Add(133, new CustomField());
            file.Resource_Custom_Fields.Add(134, new CustomField());
            file.Resource_Custom_Fields.Add(135, new CustomField());
            file.Resource_Custom_Fields.Add(126, new CustomField());
            file.Resource_Custom_Fields.Add(195, new CustomField());
            file.Resource_Custom_Fields.Add(196, new CustomField());
            file.Resource_Custom_Fields.Add(197, new CustomField());
            file.Resource_Custom_Fields.Add(198, new CustomField());
            file.Resource_Custom_Fields.Add(199, new CustomField());
            file.Resource_Custom_Fields.Add(200, new CustomField());
            file.Resource_Custom_Fields.Add(201, new CustomField());
            file.Resource_Custom_Fields.Add(202, new CustomField());
            file.Resource_Custom_Fields.Add(203, new CustomField());
            file.Resource_Custom_Fields.Add(204, new CustomField());
            // With this last run, the resource keys are 8 to 9, 30 to 32, 97 to 119, 123 to 135,
            // 166 to 244 and the even numbers 278 to 296. That is 2 + 3 + 23 + 13 + 79 + 10 = 130
            // slots, the same count as the task table.
            file.Resource_Custom_Fields.Add(123, new CustomField());
            file.Resource_Custom_Fields.Add(124, new CustomField());
            file.Resource_Custom_Fields.Add(125, new CustomField());
            file.Resource_Custom_Fields.Add(166, new CustomField());
            file.Resource_Custom_Fields.Add(167, new CustomField());
            file.Resource_Custom_Fields.Add(168, new CustomField());
            file.Resource_Custom_Fields.Add(169, new CustomField());
            file.Resource_Custom_Fields.Add(170, new CustomField());
            file.Resource_Custom_Fields.Add(171, new CustomField());
            file.Resource_Custom_Fields.Add(172, new CustomField());
        }

        /// <summary>
        /// Custom calculations.
        /// </summary>
        internal enum Calculations
        {
            /// <summary>
            /// No calculation.
            /// </summary>
            None = 0,

            /// <summary>
            /// Rollup calculation. The rollup type is defined by the Rollup field.
            /// </summary>
            Rollup = 1,

            /// <summary>
            /// Use formula.
            /// </summary>
            UseFormula = 2,
        }

        /// <summary>
        /// Custom attribute required to use custom field.
        /// </summary>
        public enum CustomAttributes
        {
            /// <summary>
            /// None.
            /// </summary>
            None = 0,

            /// <summary>
            /// Value list.
            /// </summary>
            ValueList = 1,

            /// <summary>
            /// Formula.
            /// </summary>
            Formula = 2
        }

        /// <summary>
        /// Types of rollups.
        /// </summary>
        internal enum Rollups
        {
            /// <summary>
            /// Indicates the maximum.
            /// </summary>
            Maximum = 0, //&H0

            /// <summary>
            /// Indicates the minimum.
            /// </summary>
            Minimum = 16, //&H10

            /// <summary>
            /// Indicates the sum.
            /// </summary>
            Sum = 48, //&H30

            /// <summary>
            /// Indicates the average.
            /// </summary>
            Average = 64, //&H40

            /// <summary>
            /// Indicates the average of the first sublevel.
            /// </summary>
            AverageFirstSublevel = 80 //&H50
        }

        /// <summary>
        /// Custom value options.
        /// </summary>
        internal enum Values
        {
            /// <summary>
            /// Display the actual data.
            /// </summary>
            Data = 0, //&H0

            /// <summary>
            /// Display graphical indicators.
            /// </summary>
            GraphicalIndicators = 1 //&H1
        }
    }
}
