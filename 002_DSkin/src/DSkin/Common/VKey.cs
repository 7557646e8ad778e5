/*
 * Private 64-bit result codes and unsigned key-type identifiers for the VIKEY device API are kept
 * together in one holder class. Success is zero. Each error code is a 32-bit pattern with the high
 * bit set, numbered one apart from 0x80000001 to 0x80000015, plus a separate catch-all value.
 */
using System;

namespace DSkin.Common
{
	internal class VKey
	{
		// 以下是 VIKEY 的错误号定义
		private const Int64 VIKEY_SUCCESS               = (Int64)0;             // 成功
		/// <summary>
		/// The literal 0x80000001 is an unsigned 32-bit value, so the cast to Int64 keeps it
		/// positive (2147483649) rather than sign-extending it to a negative number.
		/// </summary>
		private const Int64 VIKEY_ERROR_NO_VIKEY        = (Int64)0x80000001;    // 没有找到唯一娃娃头狗
		private const Int64 VIKEY_ERROR_INVALID_PASSWORD= (Int64)0x80000002;    // 密码错误
		private const Int64 VIKEY_ERROR_NEED_FIND       = (Int64)0x80000003;    // 没有执行 Find 函数
		private const Int64 VIKEY_ERROR_INVALID_INDEX   = (Int64)0x80000004;    // 错误的索引号
		private const Int64 VIKEY_ERROR_INVALID_VALUE   = (Int64)0x80000005;    // 错误的值
		private const Int64 VIKEY_ERROR_INVALID_KEY     = (Int64)0x80000006;    // 无效的娃娃头狗
		private const Int64 VIKEY_ERROR_GET_VALUE       = (Int64)0x80000007;    // 取预设空间值的操作不允许执行
		private const Int64 VIKEY_ERROR_SET_VALUE       = (Int64)0x80000008;    // 设置预设空间值的操作不允许执行
		private const Int64 VIKEY_ERROR_NO_CHANCE       = (Int64)0x80000009;    // 计数器和时钟处理次数已用完
		private const Int64 VIKEY_ERROR_NO_TAUTHORITY   = (Int64)0x8000000A;    // 时钟的数据或设置被破坏
		private const Int64 VIKEY_ERROR_INVALID_ADDR_OR_SIZE = (Int64)0x8000000B;// 无效的地址或大小
		private const Int64 VIKEY_ERROR_RANDOM          = (Int64)0x8000000C;    // 获取随机数出错
		private const Int64 VIKEY_ERROR_SEED            = (Int64)0x8000000D;    // 设置随机数种子出错
		private const Int64 VIKEY_ERROR_CONNECTION      = (Int64)0x8000000E;    // 网络连接错误
		private const Int64 VIKEY_ERROR_CALCULATE       = (Int64)0x8000000F;    // 计算校验值错误
		private const Int64 VIKEY_ERROR_MODULE          = (Int64)0x80000010;    // 娃娃头狗内部算法模块错误
		private const Int64 VIKEY_ERROR_GENERATE_NEW_PASSWORD = (Int64)0x80000011;// 生成新密码失败
		private const Int64 VIKEY_ERROR_ENCRYPT_FAILED  = (Int64)0x80000012;    // 加密失败
		private const Int64 VIKEY_ERROR_DECRYPT_FAILED  = (Int64)0x80000013;    // 解密失败
		private const Int64 VIKEY_ERROR_ALREADY_LOCKED  = (Int64)0x80000014;    // 加密已锁定模块或数据已修改

		private const Int64 VIKEY_ERROR_UNKNOWN_COMMAND = (Int64)0x80000015;    // 娃娃头狗不支持此命令
		/// <summary>
		/// For the same reason 0xFFFFFFFF becomes 4294967295 as an Int64, not -1.
		/// </summary>
		private const Int64 VIKEY_ERROR_UNKNOWN_ERROR   = (Int64)0xFFFFFFFF;    // 未知错误

		/// <summary>
		/// The type identifiers run from 0 to 5 with no gaps.
		/// </summary>
		private const UInt32 ViKeyAPP = (UInt32)0;                  // APP定义
		private const UInt32 ViKeySTD = (UInt32)1;                  // STD定义
		private const UInt32 ViKeyNET = (UInt32)2;                  // NET定义
		private const UInt32 ViKeyPRO = (UInt32)3;                  // PRO定义
		private const UInt32 ViKeyWEB = (UInt32)4;                  // WEB定义
		private const UInt32 ViKeyTIME= (UInt32)5;                  // TIME 娃娃头狗,计数和时钟用
	}
}
