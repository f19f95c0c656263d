/*
 * Classifies field values into one shared set of kinds in two ways: by testing the runtime type of
 * a value, or by looking up a numeric field code in a task table or a resource table. The object
 * overload runs a fixed chain of type tests and returns on the first match. The integer overload
 * uses the class type to pick one of two switch tables, Task or Resource, each mapping a code to a
 * kind. Every path returns NONE when nothing matches, so unknown input gives a value rather than
 * an exception. The class holds no state, so its static methods can be called in any order.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Holds only the enum and static lookups and declares no fields, so every result depends
    /// solely on the arguments passed in.
    /// </summary>
    public class GetFieldType
    {
        /// <summary>
        /// Kinds a field value can take. Members get consecutive integers in declaration order,
        /// starting from NONE = 0 (INT 1, STRING 2, DECIMAL 3, MPPWork 4, and so on up to
        /// MPPTaskMode 27). Inserting a member anywhere but the end renumbers every member after it
        /// and changes any integer form of them kept or compared elsewhere.
        /// </summary>
        public enum MPPType
        {
            /// <summary>
            /// NONE is the result for every lookup miss. Keep it at zero so that default(MPPType)
            /// and the preset value in each switch method mean the same thing.
            /// </summary>
            NONE = 0, INT, STRING, DECIMAL,
            /// <summary>
            /// From MPPWork on, each member has the same spelling as a type tested in
            /// GetType(Object). That pairing is written out line by line there, not derived from
            /// the names, so a new member needs its own test added by hand.
            /// </summary>
            MPPWork, MPPCost, MPPDuration, MPPDate, MPPBool, MPPDurationVariance, MPPRelationList,
            MPPTextList, MPPNumber, MPPAccrueType, MPPPercent, MPXCalendar,
            MPPTaskType, MPPEarnedValueMethod, MPPBookingType, MPPConstraintType, MPPRate,
            MPPAccrueAt, MPPCostRateTable, MPPWorkgroup, MPPWorkContour, MPPResourceType, MPPStatus, MPPTaskMode
        }

        /// <summary>
        /// Returns the kind of a runtime value by testing it against each listed type in turn and
        /// returning on the first 'is' match. A null Item fails every 'is' test and falls through
        /// to NONE, as does any type that is not listed. INT matches only a boxed int, so a long,
        /// short or other numeric type also gives NONE.
        /// </summary>
        public static MPPType GetType(Object Item)
        {
            // A boxed Nullable<int> that has a value arrives as a boxed int and matches here. One
            // without a value arrives as null and ends at NONE.
            if (Item is int) return MPPType.INT;
            // Any string, empty or not, counts as STRING; its content is never inspected.
            if (Item is string) return MPPType.STRING;
            // Each following test pairs one type with the member of the same spelling. The order
            // of the tests matters only when a value could pass more than one of them, in which
            // case the earlier test wins.
            if (Item is MPPWork) return MPPType.MPPWork;
            if (Item is MPPCost) return MPPType.MPPCost;
            if (Item is MPPDuration) return MPPType.MPPDuration;
            if (Item is MPPDate) return MPPType.MPPDate;
            if (Item is MPPBool) return MPPType.MPPBool;
            if (Item is MPPDurationVariance) return MPPType.MPPDurationVariance;
            if (Item is MPPRelationList) return MPPType.MPPRelationList;
            if (Item is MPPTextList) return MPPType.MPPTextList;
            if (Item is MPPNumber) return MPPType.MPPNumber;
            if (Item is MPPAccrueType) return MPPType.MPPAccrueType;
            if (Item is MPPPercent) return MPPType.MPPPercent;
            if (Item is MPXCalendar) return MPPType.MPXCalendar;
            if (Item is MPPTaskType) return MPPType.MPPTaskType;
            if (Item is MPPEarnedValueMethod) return MPPType.MPPEarnedValueMethod;
            if (Item is MPPBookingType) return MPPType.MPPBookingType;
            if (Item is MPPConstraintType) return MPPType.MPPConstraintType;
            if (Item is MPPRate) return MPPType.MPPRate;
            if (Item is MPPAccrueAt) return MPPType.MPPAccrueAt;
            if (Item is MPPCostRateTable) return MPPType.MPPCostRateTable;
            if (Item is MPPWorkgroup) return MPPType.MPPWorkgroup;
            if (Item is MPPWorkContour) return MPPType.MPPWorkContour;
            if (Item is MPPResourceType) return MPPType.MPPResourceType;
            if (Item is MPPStatus) return MPPType.MPPStatus;
            if (Item is MPPTaskMode) return MPPType.MPPTaskMode;
            // NONE is the answer both for null and for any unlisted type, so the result alone
            // cannot tell those two cases apart.
            return MPPType.NONE;
        }
        /// <summary>
        /// Maps a numeric field code to its kind by first picking a table by class type and then
        /// looking the code up in it. The same number can mean different things in each table: code
        /// 20 gives MPPDuration through Task but NONE through Resource, which has no case 20. Code
        /// 0 gives MPPWork for a task and INT for a resource.
        /// </summary>
        public static MPPType GetType(int mFieldType, ClassType mClassType)
        {
            // Preset to NONE so that any class type without a case below returns NONE. The local
            // also has to be assigned on every path, or the compiler rejects the return.
            MPPType d = MPPType.NONE;

            // Only TASK and RESOURCE are routed. There is no default branch, so every other
            // ClassType value leaves d at NONE.
            switch (mClassType)
            {
                case ClassType.TASK:
                    // Task and Resource are public, so a caller that already knows the table can
                    // call them directly and skip this dispatch.
                    d = Task(mFieldType);
                    break;

                case ClassType.RESOURCE:
                    d = Resource(mFieldType);
                    break;
            }

            // The table result is returned unchanged, so NONE from an unlisted code looks the same
            // as NONE from an unrouted class type.
            return d;
        }

        /// <summary>
        /// Looks up a task field code and returns the kind of value that field holds. It returns
        /// NONE for any code without a label, which covers negatives, gaps such as 15, 34 and 101,
        /// and everything above 1280. Each case only assigns d and breaks, so the result is
        /// whatever the single matching label sets. C# forbids duplicate case labels, so each code
        /// maps to at most one kind, and adding a label that already exists fails to compile.
        /// </summary>
        public static MPPType Task(int mFieldType)
        {
            MPPType d = MPPType.NONE;
            switch (mFieldType)
            {
                // Codes 0 through 4 are MPPWork and 5 through 13 are MPPCost. These are two
                // unbroken runs, unlike the mixed single codes that follow them.
                case 0: d = MPPType.MPPWork; break;
                case 1: d = MPPType.MPPWork; break;
                case 2: d = MPPType.MPPWork; break;
                case 3: d = MPPType.MPPWork; break;
                case 4: d = MPPType.MPPWork; break;
                case 5: d = MPPType.MPPCost; break;
                case 6: d = MPPType.MPPCost; break;
                case 7: d = MPPType.MPPCost; break;
                case 8: d = MPPType.MPPCost; break;
                case 9: d = MPPType.MPPCost; break;
                case 10: d = MPPType.MPPCost; break;
                case 11: d = MPPType.MPPCost; break;
                case 12: d = MPPType.MPPCost; break;
                case 13: d = MPPType.MPPCost; break;
                // 14 and 16 are STRING while 15 has no label, so Task(15) returns NONE. 17 is the
                // only MPPConstraintType code in either table.
                case 14: d = MPPType.STRING; break;
                case 16: d = MPPType.STRING; break;
                case 17: d = MPPType.MPPConstraintType; break;
                case 18: d = MPPType.MPPDate; break;
                case 19: d = MPPType.MPPBool; break;
                case 20: d = MPPType.MPPDuration; break;
                case 21: d = MPPType.MPPDuration; break;
                case 22: d = MPPType.MPPDuration; break;
                case 23: d = MPPType.INT; break;
                case 24: d = MPPType.MPPBool; break;
                case 25: d = MPPType.INT; break;
                case 26: d = MPPType.STRING; break;
                // 27 through 31 are five consecutive MPPDuration codes. 32 and 33 are MPPPercent,
                // and 34 is skipped, so it returns NONE.
                case 27: d = MPPType.MPPDuration; break;
                case 28: d = MPPType.MPPDuration; break;
                case 29: d = MPPType.MPPDuration; break;
                case 30: d = MPPType.MPPDuration; break;
                case 31: d = MPPType.MPPDuration; break;
                case 32: d = MPPType.MPPPercent; break;
                case 33: d = MPPType.MPPPercent; break;
                // 35 through 44 form a run of ten MPPDate codes. They are followed by three pairs:
                // 45–46 MPPDurationVariance, 47–48 MPPRelationList and 49–50 MPPTextList.
                case 35: d = MPPType.MPPDate; break;
                case 36: d = MPPType.MPPDate; break;
                case 37: d = MPPType.MPPDate; break;
                case 38: d = MPPType.MPPDate; break;
                case 39: d = MPPType.MPPDate; break;
                case 40: d = MPPType.MPPDate; break;
                case 41: d = MPPType.MPPDate; break;
                case 42: d = MPPType.MPPDate; break;
                case 43: d = MPPType.MPPDate; break;
                case 44: d = MPPType.MPPDate; break;
                case 45: d = MPPType.MPPDurationVariance; break;
                case 46: d = MPPType.MPPDurationVariance; break;
                case 47: d = MPPType.MPPRelationList; break;
                case 48: d = MPPType.MPPRelationList; break;
                case 49: d = MPPType.MPPTextList; break;
                case 50: d = MPPType.MPPTextList; break;
                // From 51 to 65 the codes alternate one STRING with two MPPDate: 51 STRING, 52–53
                // dates, 54 STRING, and so on up to 63 STRING and 64–65 dates. After that, 66
                // through 70 are all STRING.
                case 51: d = MPPType.STRING; break;
                case 52: d = MPPType.MPPDate; break;
                case 53: d = MPPType.MPPDate; break;
                case 54: d = MPPType.STRING; break;
                case 55: d = MPPType.MPPDate; break;
                case 56: d = MPPType.MPPDate; break;
                case 57: d = MPPType.STRING; break;
                case 58: d = MPPType.MPPDate; break;
                case 59: d = MPPType.MPPDate; break;
                case 60: d = MPPType.STRING; break;
                case 61: d = MPPType.MPPDate; break;
                case 62: d = MPPType.MPPDate; break;
                case 63: d = MPPType.STRING; break;
                case 64: d = MPPType.MPPDate; break;
                case 65: d = MPPType.MPPDate; break;
                case 66: d = MPPType.STRING; break;
                case 67: d = MPPType.STRING; break;
                case 68: d = MPPType.STRING; break;
                case 69: d = MPPType.STRING; break;
                case 70: d = MPPType.STRING; break;

                // 71 through 82 are twelve consecutive MPPBool codes, after which 83 returns to
                // MPPCost.
                case 71: d = MPPType.MPPBool; break;
                case 72: d = MPPType.MPPBool; break;
                case 73: d = MPPType.MPPBool; break;
                case 74: d = MPPType.MPPBool; break;
                case 75: d = MPPType.MPPBool; break;
                case 76: d = MPPType.MPPBool; break;
                case 77: d = MPPType.MPPBool; break;
                case 78: d = MPPType.MPPBool; break;
                case 79: d = MPPType.MPPBool; break;
                case 80: d = MPPType.MPPBool; break;
                case 81: d = MPPType.MPPBool; break;
                case 82: d = MPPType.MPPBool; break;
                case 83: d = MPPType.MPPCost; break;
                case 84: d = MPPType.STRING; break;
                case 85: d = MPPType.INT; break;
                case 86: d = MPPType.INT; break;
                // 87 through 91 are a run of five MPPNumber codes. 95–96 are another
                // MPPRelationList pair, the second one after 47–48.
                case 87: d = MPPType.MPPNumber; break;
                case 88: d = MPPType.MPPNumber; break;
                case 89: d = MPPType.MPPNumber; break;
                case 90: d = MPPType.MPPNumber; break;
                case 91: d = MPPType.MPPNumber; break;
                case 92: d = MPPType.MPPBool; break;
                case 93: d = MPPType.MPPDate; break;
                case 94: d = MPPType.STRING; break;
                case 95: d = MPPType.MPPRelationList; break;
                case 96: d = MPPType.MPPRelationList; break;
                case 97: d = MPPType.INT; break;
                case 98: d = MPPType.MPPBool; break;
                case 99: d = MPPType.MPPDate; break;
                case 100: d = MPPType.MPPDate; break;
                // 101 has no label, so 100 and 102 sit on either side of a NONE gap. 103–105
                // MPPDuration and 106–108 MPPCost then form matching runs of three.
                case 102: d = MPPType.STRING; break;
                case 103: d = MPPType.MPPDuration; break;
                case 104: d = MPPType.MPPDuration; break;
                case 105: d = MPPType.MPPDuration; break;
                case 106: d = MPPType.MPPCost; break;
                case 107: d = MPPType.MPPCost; break;
                case 108: d = MPPType.MPPCost; break;
                case 109: d = MPPType.MPPBool; break;
                case 110: d = MPPType.MPPBool; break;
                case 111: d = MPPType.MPPBool; break;
                case 112: d = MPPType.STRING; break;
                // After 113 the table jumps to 120. Codes 114 to 119, and every other value up to
                // 162 except 120, 128, 129 and 132, return NONE. 128 is the only MPPTaskType code.
                case 113: d = MPPType.MPPTextList; break;
                case 120: d = MPPType.MPPCost; break;
                case 128: d = MPPType.MPPTaskType; break;
                case 129: d = MPPType.MPPBool; break;
                case 132: d = MPPType.MPPBool; break;
                // 163 through 166 are MPPWork and 168 through 170 are MPPCost. 167 is not listed,
                // so it gives NONE.
                case 163: d = MPPType.MPPWork; break;
                case 164: d = MPPType.MPPWork; break;
                case 165: d = MPPType.MPPWork; break;
                case 166: d = MPPType.MPPWork; break;
                case 168: d = MPPType.MPPCost; break;
                case 169: d = MPPType.MPPCost; break;
                case 170: d = MPPType.MPPCost; break;
                // 200 is the only MPPAccrueType code in either table. 217 through 220 are four
                // consecutive STRING codes.
                case 200: d = MPPType.MPPAccrueType; break;
                case 217: d = MPPType.STRING; break;
                case 218: d = MPPType.STRING; break;
                case 219: d = MPPType.STRING; break;
                case 220: d = MPPType.STRING; break;
                case 224: d = MPPType.MPPBool; break;
                case 225: d = MPPType.MPPBool; break;
                case 232: d = MPPType.MPPBool; break;
                case 246: d = MPPType.MPPBool; break;
                case 251: d = MPPType.MPPBool; break;
                case 252: d = MPPType.MPPBool; break;
                case 253: d = MPPType.MPPBool; break;
                // 258 through 316 are laid out as consecutive same-kind runs with no gaps between
                // them: 258–264 MPPCost (7), 265–274 MPPDate (10), 275–281 MPPDuration (7),
                // 282–291 MPPDate (10), 292–301 MPPBool (10) and 302–316 MPPNumber (15).
                case 258: d = MPPType.MPPCost; break;
                case 259: d = MPPType.MPPCost; break;
                case 260: d = MPPType.MPPCost; break;
                case 261: d = MPPType.MPPCost; break;
                case 262: d = MPPType.MPPCost; break;
                case 263: d = MPPType.MPPCost; break;
                case 264: d = MPPType.MPPCost; break;
                case 265: d = MPPType.MPPDate; break;
                case 266: d = MPPType.MPPDate; break;
                case 267: d = MPPType.MPPDate; break;
                case 268: d = MPPType.MPPDate; break;
                case 269: d = MPPType.MPPDate; break;
                case 270: d = MPPType.MPPDate; break;
                case 271: d = MPPType.MPPDate; break;
                case 272: d = MPPType.MPPDate; break;
                case 273: d = MPPType.MPPDate; break;
                case 274: d = MPPType.MPPDate; break;
                case 275: d = MPPType.MPPDuration; break;
                case 276: d = MPPType.MPPDuration; break;
                case 277: d = MPPType.MPPDuration; break;
                case 278: d = MPPType.MPPDuration; break;
                case 279: d = MPPType.MPPDuration; break;
                case 280: d = MPPType.MPPDuration; break;
                case 281: d = MPPType.MPPDuration; break;
                case 282: d = MPPType.MPPDate; break;
                case 283: d = MPPType.MPPDate; break;
                case 284: d = MPPType.MPPDate; break;
                case 285: d = MPPType.MPPDate; break;
                case 286: d = MPPType.MPPDate; break;
                case 287: d = MPPType.MPPDate; break;
                case 288: d = MPPType.MPPDate; break;
                case 289: d = MPPType.MPPDate; break;
                case 290: d = MPPType.MPPDate; break;
                case 291: d = MPPType.MPPDate; break;
                case 292: d = MPPType.MPPBool; break;
                case 293: d = MPPType.MPPBool; break;
                case 294: d = MPPType.MPPBool; break;
                case 295: d = MPPType.MPPBool; break;
                case 296: d = MPPType.MPPBool; break;
                case 297: d = MPPType.MPPBool; break;
                case 298: d = MPPType.MPPBool; break;
                case 299: d = MPPType.MPPBool; break;
                case 300: d = MPPType.MPPBool; break;
                case 301: d = MPPType.MPPBool; break;
                case 302: d = MPPType.MPPNumber; break;
                case 303: d = MPPType.MPPNumber; break;
                case 304: d = MPPType.MPPNumber; break;
                case 305: d = MPPType.MPPNumber; break;
                case 306: d = MPPType.MPPNumber; break;
                case 307: d = MPPType.MPPNumber; break;
                case 308: d = MPPType.MPPNumber; break;
                case 309: d = MPPType.MPPNumber; break;
                case 310: d = MPPType.MPPNumber; break;
                case 311: d = MPPType.MPPNumber; break;
                case 312: d = MPPType.MPPNumber; break;
                case 313: d = MPPType.MPPNumber; break;
                case 314: d = MPPType.MPPNumber; break;
                case 315: d = MPPType.MPPNumber; break;
                case 316: d = MPPType.MPPNumber; break;
                // 317 through 336 are twenty consecutive STRING codes and end the stretch that
                // begins at 258. Codes 337 to 348 have no label and return NONE.
                case 317: d = MPPType.STRING; break;
                case 318: d = MPPType.STRING; break;
                case 319: d = MPPType.STRING; break;
                case 320: d = MPPType.STRING; break;
                case 321: d = MPPType.STRING; break;
                case 322: d = MPPType.STRING; break;
                case 323: d = MPPType.STRING; break;
                case 324: d = MPPType.STRING; break;
                case 325: d = MPPType.STRING; break;
                case 326: d = MPPType.STRING; break;
                case 327: d = MPPType.STRING; break;
                case 328: d = MPPType.STRING; break;
                case 329: d = MPPType.STRING; break;
                case 330: d = MPPType.STRING; break;
                case 331: d = MPPType.STRING; break;
                case 332: d = MPPType.STRING; break;
                case 333: d = MPPType.STRING; break;
                case 334: d = MPPType.STRING; break;
                case 335: d = MPPType.STRING; break;
                case 336: d = MPPType.STRING; break;
                case 349: d = MPPType.MPPTextList; break;
                case 366: d = MPPType.MPPDuration; break;
                case 367: d = MPPType.MPPPercent; break;
                case 369: d = MPPType.MPPDate; break;
                case 370: d = MPPType.MPPDate; break;
                case 396: d = MPPType.MPPBool; break;
                case 399: d = MPPType.MPPBool; break;
                // 402 is the only code mapped to MPXCalendar in either table.
                case 402: d = MPPType.MPXCalendar; break;
                // 416 through 434 are mapped at even codes only, and all of them are STRING. The
                // odd codes between them (417, 419 and so on up to 433) have no label and give
                // NONE.
                case 416: d = MPPType.STRING; break;
                case 418: d = MPPType.STRING; break;
                case 420: d = MPPType.STRING; break;
                case 422: d = MPPType.STRING; break;
                case 424: d = MPPType.STRING; break;
                case 426: d = MPPType.STRING; break;

                case 428: d = MPPType.STRING; break;
                case 430: d = MPPType.STRING; break;
                case 432: d = MPPType.STRING; break;

                case 434: d = MPPType.STRING; break;


                // 437 is MPPDate, 438–439 MPPDuration, 441 MPPCost and 446 MPPBool. 449–450 is the
                // third MPPRelationList pair in this table.
                case 437: d = MPPType.MPPDate; break;

                case 438: d = MPPType.MPPDuration; break;
                case 439: d = MPPType.MPPDuration; break;

                case 441: d = MPPType.MPPCost; break;

                case 446: d = MPPType.MPPBool; break;



                case 449: d = MPPType.MPPRelationList; break;
                case 450: d = MPPType.MPPRelationList; break;

                // 543 is MPPStatus, the only code of that kind in either table. Its label sits
                // ahead of lower codes, which a switch allows because labels are matched by value,
                // not by position.
                case 543: d = MPPType.MPPStatus; break;
                // Codes 482 to 593 repeat one pattern for each base b at 482, 493, 504, 515, 526,
                // 544, 555, 566, 577 and 588: b and b+1 are MPPDate, b+2 is MPPCost, b+3 is
                // MPPWork and b+5 is MPPDuration. b+4 has no label and returns NONE. For example,
                // b = 493 gives dates at 493–494, cost at 495, work at 496, duration at 498, and
                // NONE at 497.
                case 484: d = MPPType.MPPCost; break;
                case 487: d = MPPType.MPPDuration; break;
                case 483: d = MPPType.MPPDate; break;
                case 482: d = MPPType.MPPDate; break;
                case 485: d = MPPType.MPPWork; break;
                case 495: d = MPPType.MPPCost; break;
                case 498: d = MPPType.MPPDuration; break;
                case 494: d = MPPType.MPPDate; break;
                case 493: d = MPPType.MPPDate; break;
                case 496: d = MPPType.MPPWork; break;
                case 506: d = MPPType.MPPCost; break;
                case 509: d = MPPType.MPPDuration; break;
                case 505: d = MPPType.MPPDate; break;
                case 504: d = MPPType.MPPDate; break;
                case 507: d = MPPType.MPPWork; break;
                case 517: d = MPPType.MPPCost; break;
                case 520: d = MPPType.MPPDuration; break;
                case 516: d = MPPType.MPPDate; break;
                case 515: d = MPPType.MPPDate; break;
                case 518: d = MPPType.MPPWork; break;
                case 528: d = MPPType.MPPCost; break;
                case 531: d = MPPType.MPPDuration; break;
                case 527: d = MPPType.MPPDate; break;
                case 526: d = MPPType.MPPDate; break;
                case 529: d = MPPType.MPPWork; break;
                case 546: d = MPPType.MPPCost; break;
                case 549: d = MPPType.MPPDuration; break;
                case 545: d = MPPType.MPPDate; break;
                case 544: d = MPPType.MPPDate; break;
                case 547: d = MPPType.MPPWork; break;
                case 557: d = MPPType.MPPCost; break;
                case 560: d = MPPType.MPPDuration; break;
                case 556: d = MPPType.MPPDate; break;
                case 555: d = MPPType.MPPDate; break;
                case 558: d = MPPType.MPPWork; break;
                case 568: d = MPPType.MPPCost; break;
                case 571: d = MPPType.MPPDuration; break;
                case 567: d = MPPType.MPPDate; break;
                case 566: d = MPPType.MPPDate; break;
                case 569: d = MPPType.MPPWork; break;
                case 579: d = MPPType.MPPCost; break;
                case 582: d = MPPType.MPPDuration; break;
                case 578: d = MPPType.MPPDate; break;
                case 577: d = MPPType.MPPDate; break;
                case 580: d = MPPType.MPPWork; break;
                case 590: d = MPPType.MPPCost; break;
                case 593: d = MPPType.MPPDuration; break;
                case 589: d = MPPType.MPPDate; break;
                case 588: d = MPPType.MPPDate; break;
                case 591: d = MPPType.MPPWork; break;
                // 537–538 MPPNumber, 539–540 MPPPercent and 541 MPPCost fill the space between
                // bases 526 and 544, where the eleven-step pattern breaks. 542 has no label.
                case 537: d = MPPType.MPPNumber; break;
                case 538: d = MPPType.MPPNumber; break;
                case 539: d = MPPType.MPPPercent; break;
                case 540: d = MPPType.MPPPercent; break;
                case 541: d = MPPType.MPPCost; break;
                // The last codes lie far above the rest: 1119 MPPPercent, 1122
                // MPPEarnedValueMethod, 1128 MPPBookingType, 1139–1140 MPPWork, 1279 MPPBool and
                // 1280 MPPTaskMode. Values between them, and any value above 1280, return NONE.
                case 1119: d = MPPType.MPPPercent; break;
                case 1122: d = MPPType.MPPEarnedValueMethod; break;
                case 1128: d = MPPType.MPPBookingType; break;
                case 1139: d = MPPType.MPPWork; break;
                case 1140: d = MPPType.MPPWork; break;
                case 1279: d = MPPType.MPPBool; break;
                case 1280: d = MPPType.MPPTaskMode; break;
            }
            return d;
        }

        /// <summary>
        /// Same contract as Task but for resource field codes: a switch from code to kind, with
        /// NONE for any unlisted code. The numbering is separate from Task's, so a code's kind here
        /// says nothing about the same number there; 0 is INT here but MPPWork in Task, and 20 is
        /// unlisted here. Negative codes and codes above 726 give NONE.
        /// </summary>
        public static MPPType Resource(int mFieldType)
        {
            MPPType d = MPPType.NONE;
            switch (mFieldType)
            {
                // 1–3 are STRING, 4 is MPPPercent and 5 is STRING. 6 and 7 are the only MPPRate
                // codes in either table.
                case 0: d = MPPType.INT; break;
                case 1: d = MPPType.STRING; break;
                case 2: d = MPPType.STRING; break;
                case 3: d = MPPType.STRING; break;
                case 4: d = MPPType.MPPPercent; break;
                case 5: d = MPPType.STRING; break;
                case 6: d = MPPType.MPPRate; break;
                case 7: d = MPPType.MPPRate; break;
                case 8: d = MPPType.STRING; break;
                case 9: d = MPPType.STRING; break;
                case 10: d = MPPType.STRING; break;
                // 11 through 18 are cost and work blocks: 11–12 MPPCost, 13–16 MPPWork, 17–18
                // MPPCost. 19 is the only MPPAccrueAt code, and 20 has no label.
                case 11: d = MPPType.MPPCost; break;
                case 12: d = MPPType.MPPCost; break;
                case 13: d = MPPType.MPPWork; break;
                case 14: d = MPPType.MPPWork; break;
                case 15: d = MPPType.MPPWork; break;
                case 16: d = MPPType.MPPWork; break;
                case 17: d = MPPType.MPPCost; break;
                case 18: d = MPPType.MPPCost; break;
                case 19: d = MPPType.MPPAccrueAt; break;
                case 21: d = MPPType.MPPCost; break;
                case 22: d = MPPType.MPPWork; break;
                case 23: d = MPPType.MPPWork; break;
                case 24: d = MPPType.MPPCost; break;
                case 25: d = MPPType.MPPBool; break;
                case 26: d = MPPType.MPPPercent; break;
                case 27: d = MPPType.INT; break;
                case 28: d = MPPType.STRING; break;
                case 29: d = MPPType.MPPPercent; break;
                case 30: d = MPPType.STRING; break;
                case 31: d = MPPType.STRING; break;
                case 32: d = MPPType.STRING; break;
                case 33: d = MPPType.INT; break;
                case 34: d = MPPType.MPPBool; break;
                case 35: d = MPPType.STRING; break;
                // 38–40 are MPPWork, 47–49 and 51–54 MPPCost, and 57–58 MPPDate. The codes skipped
                // among them (36–37, 41–46, 50, 55–56), and all of 59–96, return NONE.
                case 38: d = MPPType.MPPWork; break;
                case 39: d = MPPType.MPPWork; break;
                case 40: d = MPPType.MPPWork; break;
                case 47: d = MPPType.MPPCost; break;
                case 48: d = MPPType.MPPCost; break;
                case 49: d = MPPType.MPPCost; break;
                case 51: d = MPPType.MPPCost; break;
                case 52: d = MPPType.MPPCost; break;
                case 53: d = MPPType.MPPCost; break;
                case 54: d = MPPType.MPPCost; break;
                case 57: d = MPPType.MPPDate; break;
                case 58: d = MPPType.MPPDate; break;
                // From 97 the codes run in blocks: 97–101 STRING, 102–111 MPPDate (10), 112–116
                // MPPNumber (5) and 117–119 MPPDuration. 120–122 are a gap, followed by 123–125
                // MPPCost and 126–135 MPPBool (10).
                case 97: d = MPPType.STRING; break;
                case 98: d = MPPType.STRING; break;
                case 99: d = MPPType.STRING; break;
                case 100: d = MPPType.STRING; break;
                case 101: d = MPPType.STRING; break;
                case 102: d = MPPType.MPPDate; break;
                case 103: d = MPPType.MPPDate; break;
                case 104: d = MPPType.MPPDate; break;
                case 105: d = MPPType.MPPDate; break;
                case 106: d = MPPType.MPPDate; break;
                case 107: d = MPPType.MPPDate; break;
                case 108: d = MPPType.MPPDate; break;
                case 109: d = MPPType.MPPDate; break;
                case 110: d = MPPType.MPPDate; break;
                case 111: d = MPPType.MPPDate; break;
                case 112: d = MPPType.MPPNumber; break;
                case 113: d = MPPType.MPPNumber; break;
                case 114: d = MPPType.MPPNumber; break;
                case 115: d = MPPType.MPPNumber; break;
                case 116: d = MPPType.MPPNumber; break;
                case 117: d = MPPType.MPPDuration; break;
                case 118: d = MPPType.MPPDuration; break;
                case 119: d = MPPType.MPPDuration; break;
                case 123: d = MPPType.MPPCost; break;
                case 124: d = MPPType.MPPCost; break;
                case 125: d = MPPType.MPPCost; break;
                case 126: d = MPPType.MPPBool; break;
                case 127: d = MPPType.MPPBool; break;
                case 128: d = MPPType.MPPBool; break;
                case 129: d = MPPType.MPPBool; break;
                case 130: d = MPPType.MPPBool; break;
                case 131: d = MPPType.MPPBool; break;
                case 132: d = MPPType.MPPBool; break;
                case 133: d = MPPType.MPPBool; break;
                case 134: d = MPPType.MPPBool; break;
                case 135: d = MPPType.MPPBool; break;
                // 138–141 STRING, 144 MPPBool, 159 STRING and 163 MPPBool stand alone. The numbers
                // between them, such as 136–137, 142–143 and 145–158, give NONE.
                case 138: d = MPPType.STRING; break;
                case 139: d = MPPType.STRING; break;
                case 140: d = MPPType.STRING; break;
                case 141: d = MPPType.STRING; break;
                case 144: d = MPPType.MPPBool; break;
                case 159: d = MPPType.STRING; break;
                case 163: d = MPPType.MPPBool; break;
                // 166 through 244 has no gaps: 166–172 MPPCost (7), 173–182 MPPDate (10), 183–189
                // MPPDuration (7), 190–194 MPPDate (5), 195–204 MPPBool (10), 205–219 MPPNumber
                // (15), 220–224 MPPDate (5) and 225–244 STRING (20).
                case 166: d = MPPType.MPPCost; break;
                case 167: d = MPPType.MPPCost; break;
                case 168: d = MPPType.MPPCost; break;
                case 169: d = MPPType.MPPCost; break;
                case 170: d = MPPType.MPPCost; break;
                case 171: d = MPPType.MPPCost; break;
                case 172: d = MPPType.MPPCost; break;
                case 173: d = MPPType.MPPDate; break;
                case 174: d = MPPType.MPPDate; break;
                case 175: d = MPPType.MPPDate; break;
                case 176: d = MPPType.MPPDate; break;
                case 177: d = MPPType.MPPDate; break;
                case 178: d = MPPType.MPPDate; break;
                case 179: d = MPPType.MPPDate; break;
                case 180: d = MPPType.MPPDate; break;
                case 181: d = MPPType.MPPDate; break;
                case 182: d = MPPType.MPPDate; break;
                case 183: d = MPPType.MPPDuration; break;
                case 184: d = MPPType.MPPDuration; break;
                case 185: d = MPPType.MPPDuration; break;
                case 186: d = MPPType.MPPDuration; break;
                case 187: d = MPPType.MPPDuration; break;
                case 188: d = MPPType.MPPDuration; break;
                case 189: d = MPPType.MPPDuration; break;
                case 190: d = MPPType.MPPDate; break;
                case 191: d = MPPType.MPPDate; break;
                case 192: d = MPPType.MPPDate; break;
                case 193: d = MPPType.MPPDate; break;
                case 194: d = MPPType.MPPDate; break;
                case 195: d = MPPType.MPPBool; break;
                case 196: d = MPPType.MPPBool; break;
                case 197: d = MPPType.MPPBool; break;
                case 198: d = MPPType.MPPBool; break;
                case 199: d = MPPType.MPPBool; break;
                case 200: d = MPPType.MPPBool; break;
                case 201: d = MPPType.MPPBool; break;
                case 202: d = MPPType.MPPBool; break;
                case 203: d = MPPType.MPPBool; break;
                case 204: d = MPPType.MPPBool; break;
                case 205: d = MPPType.MPPNumber; break;
                case 206: d = MPPType.MPPNumber; break;
                case 207: d = MPPType.MPPNumber; break;
                case 208: d = MPPType.MPPNumber; break;
                case 209: d = MPPType.MPPNumber; break;
                case 210: d = MPPType.MPPNumber; break;
                case 211: d = MPPType.MPPNumber; break;
                case 212: d = MPPType.MPPNumber; break;
                case 213: d = MPPType.MPPNumber; break;
                case 214: d = MPPType.MPPNumber; break;
                case 215: d = MPPType.MPPNumber; break;
                case 216: d = MPPType.MPPNumber; break;
                case 217: d = MPPType.MPPNumber; break;
                case 218: d = MPPType.MPPNumber; break;
                case 219: d = MPPType.MPPNumber; break;
                case 220: d = MPPType.MPPDate; break;
                case 221: d = MPPType.MPPDate; break;
                case 222: d = MPPType.MPPDate; break;
                case 223: d = MPPType.MPPDate; break;
                case 224: d = MPPType.MPPDate; break;
                case 225: d = MPPType.STRING; break;
                case 226: d = MPPType.STRING; break;
                case 227: d = MPPType.STRING; break;
                case 228: d = MPPType.STRING; break;
                case 229: d = MPPType.STRING; break;
                case 230: d = MPPType.STRING; break;
                case 231: d = MPPType.STRING; break;
                case 232: d = MPPType.STRING; break;
                case 233: d = MPPType.STRING; break;
                case 234: d = MPPType.STRING; break;
                case 235: d = MPPType.STRING; break;
                case 236: d = MPPType.STRING; break;
                case 237: d = MPPType.STRING; break;
                case 238: d = MPPType.STRING; break;
                case 239: d = MPPType.STRING; break;
                case 240: d = MPPType.STRING; break;
                case 241: d = MPPType.STRING; break;
                case 242: d = MPPType.STRING; break;
                case 243: d = MPPType.STRING; break;
                case 244: d = MPPType.STRING; break;
                // 252 is STRING. Then every code from 257 to 273 is listed, with mixed kinds,
                // including 269, the only MPPCostRateTable, and 272, the only MPPWorkgroup. 268 is
                // written before 267, which makes no difference to matching.
                case 252: d = MPPType.STRING; break;
                case 257: d = MPPType.MPPDuration; break;
                case 258: d = MPPType.MPPPercent; break;
                case 259: d = MPPType.MPPDate; break;
                case 260: d = MPPType.MPPDate; break;
                case 261: d = MPPType.MPPBool; break;
                case 262: d = MPPType.MPPDate; break;
                case 263: d = MPPType.MPPDuration; break;
                case 264: d = MPPType.MPPBool; break;
                case 265: d = MPPType.MPPDate; break;
                case 266: d = MPPType.MPPBool; break;
                case 268: d = MPPType.MPPCost; break;
                case 267: d = MPPType.MPPBool; break;
                case 269: d = MPPType.MPPCostRateTable; break;
                case 270: d = MPPType.MPPDate; break;
                case 271: d = MPPType.MPPDate; break;
                case 272: d = MPPType.MPPWorkgroup; break;
                case 273: d = MPPType.STRING; break;
                // 278 through 296 are STRING at even codes only, plus 299. 298 and the odd codes
                // among them are unlisted. 300 is the only MPPResourceType.
                case 278: d = MPPType.STRING; break;
                case 280: d = MPPType.STRING; break;
                case 282: d = MPPType.STRING; break;
                case 284: d = MPPType.STRING; break;
                case 286: d = MPPType.STRING; break;
                case 288: d = MPPType.STRING; break;
                case 290: d = MPPType.STRING; break;
                case 292: d = MPPType.STRING; break;
                case 294: d = MPPType.STRING; break;
                case 296: d = MPPType.STRING; break;
                case 299: d = MPPType.STRING; break;
                case 300: d = MPPType.MPPResourceType; break;
                case 301: d = MPPType.MPPCost; break;
                // 306 MPPBool and 311 STRING stand alone before the grouped codes that start at
                // 342.
                case 306: d = MPPType.MPPBool; break;
                case 311: d = MPPType.STRING; break;
                // Codes 342 to 439 repeat a pattern every 10 for ten bases b = 342, 352, and so on
                // up to 432: b is MPPWork, b+1 MPPCost, and b+6 and b+7 MPPDate. The offsets b+2
                // to b+5, b+8 and b+9 are unlisted and give NONE. For example, b = 362 gives work
                // at 362, cost at 363 and dates at 368–369. The order of the labels within a group
                // does not affect the lookup.
                case 343: d = MPPType.MPPCost; break;
                case 349: d = MPPType.MPPDate; break;
                case 348: d = MPPType.MPPDate; break;
                case 342: d = MPPType.MPPWork; break;
                case 353: d = MPPType.MPPCost; break;
                case 359: d = MPPType.MPPDate; break;
                case 358: d = MPPType.MPPDate; break;
                case 352: d = MPPType.MPPWork; break;
                case 363: d = MPPType.MPPCost; break;
                case 369: d = MPPType.MPPDate; break;
                case 368: d = MPPType.MPPDate; break;
                case 362: d = MPPType.MPPWork; break;
                case 373: d = MPPType.MPPCost; break;
                case 379: d = MPPType.MPPDate; break;
                case 378: d = MPPType.MPPDate; break;
                case 372: d = MPPType.MPPWork; break;
                case 383: d = MPPType.MPPCost; break;
                case 389: d = MPPType.MPPDate; break;
                case 388: d = MPPType.MPPDate; break;
                case 382: d = MPPType.MPPWork; break;
                case 393: d = MPPType.MPPCost; break;
                case 399: d = MPPType.MPPDate; break;
                case 398: d = MPPType.MPPDate; break;
                case 392: d = MPPType.MPPWork; break;
                case 403: d = MPPType.MPPCost; break;
                case 409: d = MPPType.MPPDate; break;
                case 408: d = MPPType.MPPDate; break;
                case 402: d = MPPType.MPPWork; break;
                case 413: d = MPPType.MPPCost; break;
                case 419: d = MPPType.MPPDate; break;
                case 418: d = MPPType.MPPDate; break;
                case 412: d = MPPType.MPPWork; break;
                case 423: d = MPPType.MPPCost; break;
                case 429: d = MPPType.MPPDate; break;
                case 428: d = MPPType.MPPDate; break;
                case 422: d = MPPType.MPPWork; break;
                case 433: d = MPPType.MPPCost; break;
                case 439: d = MPPType.MPPDate; break;
                case 438: d = MPPType.MPPDate; break;
                case 432: d = MPPType.MPPWork; break;
                // 443 is the last INT code in this table; 444 and 445 are unlisted.
                case 443: d = MPPType.INT; break;
                // 446 through 495 has no gaps: 446–455 MPPCost (10), 456–485 MPPDate (30) and
                // 486–495 MPPDuration (10). 496–505 are unlisted, and 506–525 are twenty MPPBool
                // codes.
                case 446: d = MPPType.MPPCost; break;
                case 447: d = MPPType.MPPCost; break;
                case 448: d = MPPType.MPPCost; break;
                case 449: d = MPPType.MPPCost; break;
                case 450: d = MPPType.MPPCost; break;
                case 451: d = MPPType.MPPCost; break;
                case 452: d = MPPType.MPPCost; break;
                case 453: d = MPPType.MPPCost; break;
                case 454: d = MPPType.MPPCost; break;
                case 455: d = MPPType.MPPCost; break;
                case 456: d = MPPType.MPPDate; break;
                case 457: d = MPPType.MPPDate; break;
                case 458: d = MPPType.MPPDate; break;
                case 459: d = MPPType.MPPDate; break;
                case 460: d = MPPType.MPPDate; break;
                case 461: d = MPPType.MPPDate; break;
                case 462: d = MPPType.MPPDate; break;
                case 463: d = MPPType.MPPDate; break;
                case 464: d = MPPType.MPPDate; break;
                case 465: d = MPPType.MPPDate; break;
                case 466: d = MPPType.MPPDate; break;
                case 467: d = MPPType.MPPDate; break;
                case 468: d = MPPType.MPPDate; break;
                case 469: d = MPPType.MPPDate; break;
                case 470: d = MPPType.MPPDate; break;
                case 471: d = MPPType.MPPDate; break;
                case 472: d = MPPType.MPPDate; break;
                case 473: d = MPPType.MPPDate; break;
                case 474: d = MPPType.MPPDate; break;
                case 475: d = MPPType.MPPDate; break;
                case 476: d = MPPType.MPPDate; break;
                case 477: d = MPPType.MPPDate; break;
                case 478: d = MPPType.MPPDate; break;
                case 479: d = MPPType.MPPDate; break;
                case 480: d = MPPType.MPPDate; break;
                case 481: d = MPPType.MPPDate; break;
                case 482: d = MPPType.MPPDate; break;
                case 483: d = MPPType.MPPDate; break;
                case 484: d = MPPType.MPPDate; break;
                case 485: d = MPPType.MPPDate; break;
                case 486: d = MPPType.MPPDuration; break;
                case 487: d = MPPType.MPPDuration; break;
                case 488: d = MPPType.MPPDuration; break;
                case 489: d = MPPType.MPPDuration; break;
                case 490: d = MPPType.MPPDuration; break;
                case 491: d = MPPType.MPPDuration; break;
                case 492: d = MPPType.MPPDuration; break;
                case 493: d = MPPType.MPPDuration; break;
                case 494: d = MPPType.MPPDuration; break;
                case 495: d = MPPType.MPPDuration; break;
                case 506: d = MPPType.MPPBool; break;
                case 507: d = MPPType.MPPBool; break;
                case 508: d = MPPType.MPPBool; break;
                case 509: d = MPPType.MPPBool; break;
                case 510: d = MPPType.MPPBool; break;
                case 511: d = MPPType.MPPBool; break;
                case 512: d = MPPType.MPPBool; break;
                case 513: d = MPPType.MPPBool; break;
                case 514: d = MPPType.MPPBool; break;
                case 515: d = MPPType.MPPBool; break;
                case 516: d = MPPType.MPPBool; break;
                case 517: d = MPPType.MPPBool; break;
                case 518: d = MPPType.MPPBool; break;
                case 519: d = MPPType.MPPBool; break;
                case 520: d = MPPType.MPPBool; break;
                case 521: d = MPPType.MPPBool; break;
                case 522: d = MPPType.MPPBool; break;
                case 523: d = MPPType.MPPBool; break;
                case 524: d = MPPType.MPPBool; break;
                case 525: d = MPPType.MPPBool; break;
                // 546 through 585 is a run of forty MPPNumber codes; 526 to 545 before it have no
                // labels.
                case 546: d = MPPType.MPPNumber; break;
                case 547: d = MPPType.MPPNumber; break;
                case 548: d = MPPType.MPPNumber; break;
                case 549: d = MPPType.MPPNumber; break;
                case 550: d = MPPType.MPPNumber; break;
                case 551: d = MPPType.MPPNumber; break;
                case 552: d = MPPType.MPPNumber; break;
                case 553: d = MPPType.MPPNumber; break;
                case 554: d = MPPType.MPPNumber; break;
                case 555: d = MPPType.MPPNumber; break;
                case 556: d = MPPType.MPPNumber; break;
                case 557: d = MPPType.MPPNumber; break;
                case 558: d = MPPType.MPPNumber; break;
                case 559: d = MPPType.MPPNumber; break;
                case 560: d = MPPType.MPPNumber; break;
                case 561: d = MPPType.MPPNumber; break;
                case 562: d = MPPType.MPPNumber; break;
                case 563: d = MPPType.MPPNumber; break;
                case 564: d = MPPType.MPPNumber; break;
                case 565: d = MPPType.MPPNumber; break;
                case 566: d = MPPType.MPPNumber; break;
                case 567: d = MPPType.MPPNumber; break;
                case 568: d = MPPType.MPPNumber; break;
                case 569: d = MPPType.MPPNumber; break;
                case 570: d = MPPType.MPPNumber; break;
                case 571: d = MPPType.MPPNumber; break;
                case 572: d = MPPType.MPPNumber; break;
                case 573: d = MPPType.MPPNumber; break;
                case 574: d = MPPType.MPPNumber; break;
                case 575: d = MPPType.MPPNumber; break;
                case 576: d = MPPType.MPPNumber; break;
                case 577: d = MPPType.MPPNumber; break;
                case 578: d = MPPType.MPPNumber; break;
                case 579: d = MPPType.MPPNumber; break;
                case 580: d = MPPType.MPPNumber; break;
                case 581: d = MPPType.MPPNumber; break;
                case 582: d = MPPType.MPPNumber; break;
                case 583: d = MPPType.MPPNumber; break;
                case 584: d = MPPType.MPPNumber; break;
                case 585: d = MPPType.MPPNumber; break;
                // 586 through 642 are STRING at even codes only, so an odd code such as 587
                // returns NONE. 643 to 645 are unlisted, and every code from 646 to 685 is STRING.
                case 586: d = MPPType.STRING; break;
                case 588: d = MPPType.STRING; break;
                case 590: d = MPPType.STRING; break;
                case 592: d = MPPType.STRING; break;
                case 594: d = MPPType.STRING; break;
                case 596: d = MPPType.STRING; break;
                case 598: d = MPPType.STRING; break;
                case 600: d = MPPType.STRING; break;
                case 602: d = MPPType.STRING; break;
                case 604: d = MPPType.STRING; break;
                case 606: d = MPPType.STRING; break;
                case 608: d = MPPType.STRING; break;
                case 610: d = MPPType.STRING; break;
                case 612: d = MPPType.STRING; break;
                case 614: d = MPPType.STRING; break;
                case 616: d = MPPType.STRING; break;
                case 618: d = MPPType.STRING; break;
                case 620: d = MPPType.STRING; break;
                case 622: d = MPPType.STRING; break;
                case 624: d = MPPType.STRING; break;
                case 626: d = MPPType.STRING; break;
                case 628: d = MPPType.STRING; break;
                case 630: d = MPPType.STRING; break;
                case 632: d = MPPType.STRING; break;
                case 634: d = MPPType.STRING; break;
                case 636: d = MPPType.STRING; break;
                case 638: d = MPPType.STRING; break;
                case 640: d = MPPType.STRING; break;
                case 642: d = MPPType.STRING; break;
                case 646: d = MPPType.STRING; break;
                case 647: d = MPPType.STRING; break;
                case 648: d = MPPType.STRING; break;
                case 649: d = MPPType.STRING; break;
                case 650: d = MPPType.STRING; break;
                case 651: d = MPPType.STRING; break;
                case 652: d = MPPType.STRING; break;
                case 653: d = MPPType.STRING; break;
                case 654: d = MPPType.STRING; break;
                case 655: d = MPPType.STRING; break;
                case 656: d = MPPType.STRING; break;
                case 657: d = MPPType.STRING; break;
                case 658: d = MPPType.STRING; break;
                case 659: d = MPPType.STRING; break;
                case 660: d = MPPType.STRING; break;
                case 661: d = MPPType.STRING; break;
                case 662: d = MPPType.STRING; break;
                case 663: d = MPPType.STRING; break;
                case 664: d = MPPType.STRING; break;
                case 665: d = MPPType.STRING; break;
                case 666: d = MPPType.STRING; break;
                case 667: d = MPPType.STRING; break;
                case 668: d = MPPType.STRING; break;
                case 669: d = MPPType.STRING; break;
                case 670: d = MPPType.STRING; break;
                case 671: d = MPPType.STRING; break;
                case 672: d = MPPType.STRING; break;
                case 673: d = MPPType.STRING; break;
                case 674: d = MPPType.STRING; break;
                case 675: d = MPPType.STRING; break;
                case 676: d = MPPType.STRING; break;
                case 677: d = MPPType.STRING; break;
                case 678: d = MPPType.STRING; break;
                case 679: d = MPPType.STRING; break;
                case 680: d = MPPType.STRING; break;
                case 681: d = MPPType.STRING; break;
                case 682: d = MPPType.STRING; break;
                case 683: d = MPPType.STRING; break;
                case 684: d = MPPType.STRING; break;
                case 685: d = MPPType.STRING; break;
                // 686–688 and 695–696 are MPPBool. 699 is MPPBookingType, the kind Task gives to
                // 1128. 720–721 are MPPWork, and 726 is MPPDate, the highest code in this table.
                case 686: d = MPPType.MPPBool; break;
                case 687: d = MPPType.MPPBool; break;
                case 688: d = MPPType.MPPBool; break;
                case 695: d = MPPType.MPPBool; break;
                case 696: d = MPPType.MPPBool; break;
                case 699: d = MPPType.MPPBookingType; break;
                case 720: d = MPPType.MPPWork; break;
                case 721: d = MPPType.MPPWork; break;
                case 726: d = MPPType.MPPDate; break;
            }
            // d is still NONE here for any code that matched no label, just as in Task.
            return d;
        }
    }
}
