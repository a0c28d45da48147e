/*
 * Builds a numeric account number from the next user id followed by four random digits, in which
 * no digit equals the one before it.
 */
using System;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using System.Security.Cryptography;

namespace raltarex.PassComment
{
    /// <summary>
    /// 根据规则生成不重复号码
    /// </summary>
    public class DigitalAccount
    {
        public int CreatelastNumber()
        {
            User users = new User();
            string CreateNumget;
            CreateNumget = CreateNumber(4);//生成4位随机码
            if (CreateNumget != null)
            { 
                int maxID = users.GetMaxID() + 1;
                // The id is written first: a max id of 57 and a code of "3810" give "58" + "3810"
                // = "583810". A leading zero in the code survives because it sits after the id.
                CreateNumget = maxID + CreateNumget;
            }
            // Convert.ToInt32 throws OverflowException once the joined digits exceed
            // Int32.MaxValue, which happens for any code once the next id is 214749 or more.
            int startCount = Convert.ToInt32(CreateNumget);
            return startCount;
        }

        /// <summary>
        /// 生成随机数字
        /// </summary>
        /// <param name="codeCount">生成长度</param>
        /// <returns>string</returns>
        private string CreateNumber(int codeCount)
        {
            string allchar = "0,1,2,3,4,5,6,7,8,9";
            string[] allcharArray = allchar.Split(',');
            string randomCode = "";
            int temp = -1;

            Random rand = new Random(Guid.NewGuid().GetHashCode());//种子取随机的 Guid，不随时钟重复
            for (int i = 0; i < codeCount; i++)
            {
                if (temp != -1)
                {
                    rand = new Random(Guid.NewGuid().GetHashCode());
                }
                int t = rand.Next(10);
                // Two equal digits in a row restart the whole code through recursion, rather than
                // redrawing just that digit.
                if (temp == t)
                {
                    return CreateNumber(codeCount);
                }
                temp = t;
                randomCode += allcharArray[t];
            }

            return randomCode;
        }
    }
}
