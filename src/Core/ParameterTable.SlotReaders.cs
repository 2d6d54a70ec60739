/*
 * Walks a ParameterTable's numbered slots in a fixed order and yields the ParameterDefinition held
 * in each slot, one per MoveNext call. A static table of reader delegates maps a zero-based
 * position to one slot property, so position 0 reads Slot001 and position 752 reads Slot753.
 * MoveNext keeps its place in initialState, which always holds the index of the next reader to
 * run. It stores each value it reads in current before returning true. When the position reaches
 * the end, is negative, or is too large, the call returns false. In the negative and too-large
 * cases, current is left untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Core
{
    public partial class ParameterTable
    {
        private sealed partial class ItemEnumerator : IEnumerable<ParameterDefinition>, IEnumerable, IEnumerator<ParameterDefinition>, IDisposable, IEnumerator
        {
            /// <summary>
            /// The array is static and readonly, so it is built once for the type and shared by
            /// every enumerator instance. Its element order is the enumeration order. Its Length,
            /// 753, is the only bound MoveNext checks. Each entry takes the table as an argument
            /// instead of capturing one, so the same array can read any ParameterTable instance. To
            /// add a slot, append its reader at the end: earlier positions keep their meaning, and
            /// the end check follows Length automatically.
            /// </summary>
            private static readonly Func<ParameterTable, ParameterDefinition>[] SlotReaders =
            {
                t => t.Slot001, t => t.Slot002, t => t.Slot003, t => t.Slot004, t => t.Slot005, t => t.Slot006, t => t.Slot007, t => t.Slot008, t => t.Slot009, t => t.Slot010,
                t => t.Slot011, t => t.Slot012, t => t.Slot013, t => t.Slot014, t => t.Slot015, t => t.Slot016, t => t.Slot017, t => t.Slot018, t => t.Slot019, t => t.Slot020,
                t => t.Slot021, t => t.Slot022, t => t.Slot023, t => t.Slot024, t => t.Slot025, t => t.Slot026, t => t.Slot027, t => t.Slot028, t => t.Slot029, t => t.Slot030,
                t => t.Slot031, t => t.Slot032, t => t.Slot033, t => t.Slot034, t => t.Slot035, t => t.Slot036, t => t.Slot037, t => t.Slot038, t => t.Slot039, t => t.Slot040,
                t => t.Slot041, t => t.Slot042, t => t.Slot043, t => t.Slot044, t => t.Slot045, t => t.Slot046, t => t.Slot047, t => t.Slot048, t => t.Slot049, t => t.Slot050,
                t => t.Slot051, t => t.Slot052, t => t.Slot053, t => t.Slot054, t => t.Slot055, t => t.Slot056, t => t.Slot057, t => t.Slot058, t => t.Slot059, t => t.Slot060,
                t => t.Slot061, t => t.Slot062, t => t.Slot063, t => t.Slot064, t => t.Slot065, t => t.Slot066, t => t.Slot067, t => t.Slot068, t => t.Slot069, t => t.Slot070,
                t => t.Slot071, t => t.Slot072, t => t.Slot073, t => t.Slot074, t => t.Slot075, t => t.Slot076, t => t.Slot077, t => t.Slot078, t => t.Slot079, t => t.Slot080,
                t => t.Slot081, t => t.Slot082, t => t.Slot083, t => t.Slot084, t => t.Slot085, t => t.Slot086, t => t.Slot087, t => t.Slot088, t => t.Slot089, t => t.Slot090,
                t => t.Slot091, t => t.Slot092, t => t.Slot093, t => t.Slot094, t => t.Slot095, t => t.Slot096, t => t.Slot097, t => t.Slot098, t => t.Slot099, t => t.Slot100,
                t => t.Slot101, t => t.Slot102, t => t.Slot103, t => t.Slot104, t => t.Slot105, t => t.Slot106, t => t.Slot107, t => t.Slot108, t => t.Slot109, t => t.Slot110,
                t => t.Slot111, t => t.Slot112, t => t.Slot113, t => t.Slot114, t => t.Slot115, t => t.Slot116, t => t.Slot117, t => t.Slot118, t => t.Slot119, t => t.Slot120,
                t => t.Slot121, t => t.Slot122, t => t.Slot123, t => t.Slot124, t => t.Slot125, t => t.Slot126, t => t.Slot127, t => t.Slot128, t => t.Slot129, t => t.Slot130,
                t => t.Slot131, t => t.Slot132, t => t.Slot133, t => t.Slot134, t => t.Slot135, t => t.Slot136, t => t.Slot137, t => t.Slot138, t => t.Slot139, t => t.Slot140,
                t => t.Slot141, t => t.Slot142, t => t.Slot143, t => t.Slot144, t => t.Slot145, t => t.Slot146, t => t.Slot147, t => t.Slot148, t => t.Slot149, t => t.Slot150,
                t => t.Slot151, t => t.Slot152, t => t.Slot153, t => t.Slot154, t => t.Slot155, t => t.Slot156, t => t.Slot157, t => t.Slot158, t => t.Slot159, t => t.Slot160,
                t => t.Slot161, t => t.Slot162, t => t.Slot163, t => t.Slot164, t => t.Slot165, t => t.Slot166, t => t.Slot167, t => t.Slot168, t => t.Slot169, t => t.Slot170,
                t => t.Slot171, t => t.Slot172, t => t.Slot173, t => t.Slot174, t => t.Slot175, t => t.Slot176, t => t.Slot177, t => t.Slot178, t => t.Slot179, t => t.Slot180,
                t => t.Slot181, t => t.Slot182, t => t.Slot183, t => t.Slot184, t => t.Slot185, t => t.Slot186, t => t.Slot187, t => t.Slot188, t => t.Slot189, t => t.Slot190,
                t => t.Slot191, t => t.Slot192, t => t.Slot193, t => t.Slot194, t => t.Slot195, t => t.Slot196, t => t.Slot197, t => t.Slot198, t => t.Slot199, t => t.Slot200,
                t => t.Slot201, t => t.Slot202, t => t.Slot203, t => t.Slot204, t => t.Slot205, t => t.Slot206, t => t.Slot207, t => t.Slot208, t => t.Slot209, t => t.Slot210,
                t => t.Slot211, t => t.Slot212, t => t.Slot213, t => t.Slot214, t => t.Slot215, t => t.Slot216, t => t.Slot217, t => t.Slot218, t => t.Slot219, t => t.Slot220,
                t => t.Slot221, t => t.Slot222, t => t.Slot223, t => t.Slot224, t => t.Slot225, t => t.Slot226, t => t.Slot227, t => t.Slot228, t => t.Slot229, t => t.Slot230,
                t => t.Slot231, t => t.Slot232, t => t.Slot233, t => t.Slot234, t => t.Slot235, t => t.Slot236, t => t.Slot237, t => t.Slot238, t => t.Slot239, t => t.Slot240,
                t => t.Slot241, t => t.Slot242, t => t.Slot243, t => t.Slot244, t => t.Slot245, t => t.Slot246, t => t.Slot247, t => t.Slot248, t => t.Slot249, t => t.Slot250,
                t => t.Slot251, t => t.Slot252, t => t.Slot253, t => t.Slot254, t => t.Slot255, t => t.Slot256, t => t.Slot257, t => t.Slot258, t => t.Slot259, t => t.Slot260,
                t => t.Slot261, t => t.Slot262, t => t.Slot263, t => t.Slot264, t => t.Slot265, t => t.Slot266, t => t.Slot267, t => t.Slot268, t => t.Slot269, t => t.Slot270,
                t => t.Slot271, t => t.Slot272, t => t.Slot273, t => t.Slot274, t => t.Slot275, t => t.Slot276, t => t.Slot277, t => t.Slot278, t => t.Slot279, t => t.Slot280,
                t => t.Slot281, t => t.Slot282, t => t.Slot283, t => t.Slot284, t => t.Slot285, t => t.Slot286, t => t.Slot287, t => t.Slot288, t => t.Slot289, t => t.Slot290,
                t => t.Slot291, t => t.Slot292, t => t.Slot293, t => t.Slot294, t => t.Slot295, t => t.Slot296, t => t.Slot297, t => t.Slot298, t => t.Slot299, t => t.Slot300,
                t => t.Slot301, t => t.Slot302, t => t.Slot303, t => t.Slot304, t => t.Slot305, t => t.Slot306, t => t.Slot307, t => t.Slot308, t => t.Slot309, t => t.Slot310,
                t => t.Slot311, t => t.Slot312, t => t.Slot313, t => t.Slot314, t => t.Slot315, t => t.Slot316, t => t.Slot317, t => t.Slot318, t => t.Slot319, t => t.Slot320,
                t => t.Slot321, t => t.Slot322, t => t.Slot323, t => t.Slot324, t => t.Slot325, t => t.Slot326, t => t.Slot327, t => t.Slot328, t => t.Slot329, t => t.Slot330,
                t => t.Slot331, t => t.Slot332, t => t.Slot333, t => t.Slot334, t => t.Slot335, t => t.Slot336, t => t.Slot337, t => t.Slot338, t => t.Slot339, t => t.Slot340,
                t => t.Slot341, t => t.Slot342, t => t.Slot343, t => t.Slot344, t => t.Slot345, t => t.Slot346, t => t.Slot347, t => t.Slot348, t => t.Slot349, t => t.Slot350,
                t => t.Slot351, t => t.Slot352, t => t.Slot353, t => t.Slot354, t => t.Slot355, t => t.Slot356, t => t.Slot357, t => t.Slot358, t => t.Slot359, t => t.Slot360,
                t => t.Slot361, t => t.Slot362, t => t.Slot363, t => t.Slot364, t => t.Slot365, t => t.Slot366, t => t.Slot367, t => t.Slot368, t => t.Slot369, t => t.Slot370,
                t => t.Slot371, t => t.Slot372, t => t.Slot373, t => t.Slot374, t => t.Slot375, t => t.Slot376, t => t.Slot377, t => t.Slot378, t => t.Slot379, t => t.Slot380,
                t => t.Slot381, t => t.Slot382, t => t.Slot383, t => t.Slot384, t => t.Slot385, t => t.Slot386, t => t.Slot387, t => t.Slot388, t => t.Slot389, t => t.Slot390,
                t => t.Slot391, t => t.Slot392, t => t.Slot393, t => t.Slot394, t => t.Slot395, t => t.Slot396, t => t.Slot397, t => t.Slot398, t => t.Slot399, t => t.Slot400,
                t => t.Slot401, t => t.Slot402, t => t.Slot403, t => t.Slot404, t => t.Slot405, t => t.Slot406, t => t.Slot407, t => t.Slot408, t => t.Slot409, t => t.Slot410,
                t => t.Slot411, t => t.Slot412, t => t.Slot413, t => t.Slot414, t => t.Slot415, t => t.Slot416, t => t.Slot417, t => t.Slot418, t => t.Slot419, t => t.Slot420,
                t => t.Slot421, t => t.Slot422, t => t.Slot423, t => t.Slot424, t => t.Slot425, t => t.Slot426, t => t.Slot427, t => t.Slot428, t => t.Slot429, t => t.Slot430,
                t => t.Slot431, t => t.Slot432, t => t.Slot433, t => t.Slot434, t => t.Slot435, t => t.Slot436, t => t.Slot437, t => t.Slot438, t => t.Slot439, t => t.Slot440,
                t => t.Slot441, t => t.Slot442, t => t.Slot443, t => t.Slot444, t => t.Slot445, t => t.Slot446, t => t.Slot447, t => t.Slot448, t => t.Slot449, t => t.Slot450,
                t => t.Slot451, t => t.Slot452, t => t.Slot453, t => t.Slot454, t => t.Slot455, t => t.Slot456, t => t.Slot457, t => t.Slot458, t => t.Slot459, t => t.Slot460,
                t => t.Slot461, t => t.Slot462, t => t.Slot463, t => t.Slot464, t => t.Slot465, t => t.Slot466, t => t.Slot467, t => t.Slot468, t => t.Slot469, t => t.Slot470,
                t => t.Slot471, t => t.Slot472, t => t.Slot473, t => t.Slot474, t => t.Slot475, t => t.Slot476, t => t.Slot477, t => t.Slot478, t => t.Slot479, t => t.Slot480,
                t => t.Slot481, t => t.Slot482, t => t.Slot483, t => t.Slot484, t => t.Slot485, t => t.Slot486, t => t.Slot487, t => t.Slot488, t => t.Slot489, t => t.Slot490,
                t => t.Slot491, t => t.Slot492, t => t.Slot493, t => t.Slot494, t => t.Slot495, t => t.Slot496, t => t.Slot497, t => t.Slot498, t => t.Slot499, t => t.Slot500,
                t => t.Slot501, t => t.Slot502, t => t.Slot503, t => t.Slot504, t => t.Slot505, t => t.Slot506, t => t.Slot507, t => t.Slot508, t => t.Slot509, t => t.Slot510,
                t => t.Slot511, t => t.Slot512, t => t.Slot513, t => t.Slot514, t => t.Slot515, t => t.Slot516, t => t.Slot517, t => t.Slot518, t => t.Slot519, t => t.Slot520,
                t => t.Slot521, t => t.Slot522, t => t.Slot523, t => t.Slot524, t => t.Slot525, t => t.Slot526, t => t.Slot527, t => t.Slot528, t => t.Slot529, t => t.Slot530,
                t => t.Slot531, t => t.Slot532, t => t.Slot533, t => t.Slot534, t => t.Slot535, t => t.Slot536, t => t.Slot537, t => t.Slot538, t => t.Slot539, t => t.Slot540,
                t => t.Slot541, t => t.Slot542, t => t.Slot543, t => t.Slot544, t => t.Slot545, t => t.Slot546, t => t.Slot547, t => t.Slot548, t => t.Slot549, t => t.Slot550,
                t => t.Slot551, t => t.Slot552, t => t.Slot553, t => t.Slot554, t => t.Slot555, t => t.Slot556, t => t.Slot557, t => t.Slot558, t => t.Slot559, t => t.Slot560,
                t => t.Slot561, t => t.Slot562, t => t.Slot563, t => t.Slot564, t => t.Slot565, t => t.Slot566, t => t.Slot567, t => t.Slot568, t => t.Slot569, t => t.Slot570,
                t => t.Slot571, t => t.Slot572, t => t.Slot573, t => t.Slot574, t => t.Slot575, t => t.Slot576, t => t.Slot577, t => t.Slot578, t => t.Slot579, t => t.Slot580,
                t => t.Slot581, t => t.Slot582, t => t.Slot583, t => t.Slot584, t => t.Slot585, t => t.Slot586, t => t.Slot587, t => t.Slot588, t => t.Slot589, t => t.Slot590,
                t => t.Slot591, t => t.Slot592, t => t.Slot593, t => t.Slot594, t => t.Slot595, t => t.Slot596, t => t.Slot597, t => t.Slot598, t => t.Slot599, t => t.Slot600,
                t => t.Slot601, t => t.Slot602, t => t.Slot603, t => t.Slot604, t => t.Slot605, t => t.Slot606, t => t.Slot607, t => t.Slot608, t => t.Slot609, t => t.Slot610,
                t => t.Slot611, t => t.Slot612, t => t.Slot613, t => t.Slot614, t => t.Slot615, t => t.Slot616, t => t.Slot617, t => t.Slot618, t => t.Slot619, t => t.Slot620,
                t => t.Slot621, t => t.Slot622, t => t.Slot623, t => t.Slot624, t => t.Slot625, t => t.Slot626, t => t.Slot627, t => t.Slot628, t => t.Slot629, t => t.Slot630,
                t => t.Slot631, t => t.Slot632, t => t.Slot633, t => t.Slot634, t => t.Slot635, t => t.Slot636, t => t.Slot637, t => t.Slot638, t => t.Slot639, t => t.Slot640,
                t => t.Slot641, t => t.Slot642, t => t.Slot643, t => t.Slot644, t => t.Slot645, t => t.Slot646, t => t.Slot647, t => t.Slot648, t => t.Slot649, t => t.Slot650,
                t => t.Slot651, t => t.Slot652, t => t.Slot653, t => t.Slot654, t => t.Slot655, t => t.Slot656, t => t.Slot657, t => t.Slot658, t => t.Slot659, t => t.Slot660,
                t => t.Slot661, t => t.Slot662, t => t.Slot663, t => t.Slot664, t => t.Slot665, t => t.Slot666, t => t.Slot667, t => t.Slot668, t => t.Slot669, t => t.Slot670,
                t => t.Slot671, t => t.Slot672, t => t.Slot673, t => t.Slot674, t => t.Slot675, t => t.Slot676, t => t.Slot677, t => t.Slot678, t => t.Slot679, t => t.Slot680,
                t => t.Slot681, t => t.Slot682, t => t.Slot683, t => t.Slot684, t => t.Slot685, t => t.Slot686, t => t.Slot687, t => t.Slot688, t => t.Slot689, t => t.Slot690,
                t => t.Slot691, t => t.Slot692, t => t.Slot693, t => t.Slot694, t => t.Slot695, t => t.Slot696, t => t.Slot697, t => t.Slot698, t => t.Slot699, t => t.Slot700,
                t => t.Slot701, t => t.Slot702, t => t.Slot703, t => t.Slot704, t => t.Slot705, t => t.Slot706, t => t.Slot707, t => t.Slot708, t => t.Slot709, t => t.Slot710,
                t => t.Slot711, t => t.Slot712, t => t.Slot713, t => t.Slot714, t => t.Slot715, t => t.Slot716, t => t.Slot717, t => t.Slot718, t => t.Slot719, t => t.Slot720,
                t => t.Slot721, t => t.Slot722, t => t.Slot723, t => t.Slot724, t => t.Slot725, t => t.Slot726, t => t.Slot727, t => t.Slot728, t => t.Slot729, t => t.Slot730,
                t => t.Slot731, t => t.Slot732, t => t.Slot733, t => t.Slot734, t => t.Slot735, t => t.Slot736, t => t.Slot737, t => t.Slot738, t => t.Slot739, t => t.Slot740,
                t => t.Slot741, t => t.Slot742, t => t.Slot743, t => t.Slot744, t => t.Slot745, t => t.Slot746, t => t.Slot747, t => t.Slot748, t => t.Slot749, t => t.Slot750,
                t => t.Slot751, t => t.Slot752, t => t.Slot753
            };

            /// <summary>
            /// Each call advances by exactly one slot. It returns true after storing that slot's
            /// value in current. It returns false without reading anything once the position is out
            /// of range or at the end. The position is cleared to -1 before the reader runs and is
            /// only set forward after the read succeeds.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                // This is the index of the next reader to run, not of the value already returned.
                // After Slot001 has been yielded, it holds 1.
                int state = this.initialState;
                // The owner is read before any range check. Nothing here tests it for null. With a
                // null owner, the slot access inside the reader would throw NullReferenceException
                // when the reader is invoked, not at this line.
                ParameterTable owner = this.Owner;
                // This rejects two cases before any state changes. Negative positions, including
                // the -1 left by an earlier end or a failed read, are one. Positions above Length
                // are the other. For example, a position of -1 or 900 returns false and leaves
                // current as it was.
                if (state < 0 || state > SlotReaders.Length)
                {
                    // Nothing is cleared on this path, so current still holds the last slot value
                    // read, if any.
                    return false;
                }
                // The position is marked ended before the reader runs, which matters for failures.
                // If the reader throws, the enumerator stays at -1 and later calls return false at
                // the range check, instead of retrying the same slot. A position equal to Length
                // also passes through here, so the end is recorded as -1 too.
                this.initialState = -1;
                // Length is one past the last valid index. After Slot753 is read at index 752, the
                // position is 753. The next call reaches this test, returns false, and leaves the
                // position at -1 from the line above.
                if (state == SlotReaders.Length)
                {
                    // The end is reported only after the -1 marker is written, so each following
                    // call fails the range check instead of reaching this test again.
                    return false;
                }
                // This runs the reader for the current position against the owner and stores the
                // result. The value is not inspected, so a slot holding null is yielded as a null
                // current value rather than skipped. For example, position 0 invokes t =>
                // t.Slot001 on the owner.
                this.current = SlotReaders[state](owner);
                // This is reached only after a successful read and replaces the -1 marker with the
                // next index. For example, position 4 reads Slot005 and stores 5, so the next call
                // reads Slot006.
                this.initialState = state + 1;
                // True tells the caller that current now holds the value of the slot just read.
                return true;
            }
        }
    }
}
