/*
 * Declares delegate types whose signatures match native JNI entry points, one per combination of
 * parameter and return types. The name encodes the signature: the letters before the last
 * underscore are the parameters and the letter after it is the return type. The first two
 * parameters are always the JNIEnv pointer and the class or object reference.
 */
using System;
using Android.Runtime;
using Java.Interop;


unsafe delegate System.Boolean _JniMarshal_PPBBBB_Z (IntPtr jnienv, IntPtr klass, sbyte p0, sbyte p1, sbyte p2, sbyte p3);
unsafe delegate System.Boolean _JniMarshal_PPBBB_Z (IntPtr jnienv, IntPtr klass, sbyte p0, sbyte p1, sbyte p2);
unsafe delegate System.Boolean _JniMarshal_PPBB_Z (IntPtr jnienv, IntPtr klass, sbyte p0, sbyte p1);
unsafe delegate System.Boolean _JniMarshal_PPB_Z (IntPtr jnienv, IntPtr klass, sbyte p0);
unsafe delegate System.Boolean _JniMarshal_PPII_Z (IntPtr jnienv, IntPtr klass, int p0, int p1);
unsafe delegate System.Int32 _JniMarshal_PPIL_I (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1);
unsafe delegate IntPtr _JniMarshal_PPI_L (IntPtr jnienv, IntPtr klass, int p0);
unsafe delegate System.Boolean _JniMarshal_PPI_Z (IntPtr jnienv, IntPtr klass, int p0);
unsafe delegate System.Boolean _JniMarshal_PPJ_Z (IntPtr jnienv, IntPtr klass, long p0);
/// <summary>
/// Parameter order follows the letters left to right, so PPLIJ means an object reference, then an
/// int, then a long.
/// </summary>
unsafe delegate System.Int32 _JniMarshal_PPLIJ_I (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, long p2);
unsafe delegate IntPtr _JniMarshal_PPLIL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2);
unsafe delegate System.Int32 _JniMarshal_PPLIZ_I (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, System.Boolean p2);
unsafe delegate System.Int32 _JniMarshal_PPLI_I (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
unsafe delegate IntPtr _JniMarshal_PPLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
unsafe delegate IntPtr _JniMarshal_PPLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
unsafe delegate IntPtr _JniMarshal_PPLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
unsafe delegate System.Int32 _JniMarshal_PPL_I (IntPtr jnienv, IntPtr klass, IntPtr p0);
unsafe delegate System.Int16 _JniMarshal_PPL_S (IntPtr jnienv, IntPtr klass, IntPtr p0);
unsafe delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
unsafe delegate System.Boolean _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
unsafe delegate System.Boolean _JniMarshal_PPSBB_Z (IntPtr jnienv, IntPtr klass, short p0, sbyte p1, sbyte p2);
unsafe delegate System.Boolean _JniMarshal_PPSS_Z (IntPtr jnienv, IntPtr klass, short p0, short p1);
unsafe delegate System.Int32 _JniMarshal_PPS_I (IntPtr jnienv, IntPtr klass, short p0);
/// <summary>
/// With only the two P parameters, these take no arguments beyond jnienv and klass and differ only
/// in return type.
/// </summary>
unsafe delegate sbyte _JniMarshal_PP_B (IntPtr jnienv, IntPtr klass);
unsafe delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
unsafe delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
unsafe delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
unsafe delegate short _JniMarshal_PP_S (IntPtr jnienv, IntPtr klass);
unsafe delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
unsafe delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
