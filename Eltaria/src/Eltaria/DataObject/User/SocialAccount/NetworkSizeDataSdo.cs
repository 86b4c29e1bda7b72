using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.User.SocialAccount
{
    /// <summary>
    /// Данные о размере сети.
    /// </summary>
    public class NetworkSizeDataSdo : ControllerResponsePcl
    {
        /// <summary>
        /// Sets no properties, so Entries stays null and LastKnownValue stays null until assigned;
        /// readers must allow for a missing list as well as an empty one.
        /// </summary>
        public NetworkSizeDataSdo()
            : base()
        {
        }

        /// <summary>
        /// Passes both arguments unchanged to the base type, with m null when omitted; Entries is
        /// also left null here.
        /// </summary>
        public NetworkSizeDataSdo(bool s, string m = null)
            : base(s, m)
        {
        }

        /// <summary>
        /// Записи статистики.
        /// </summary>
        public List<NetworkSizeStatsEntrySdo> Entries { get; set; }

        /// <summary>
        /// Является ли ось календарной (месяц).
        /// </summary>
        public bool IsMonthAxis { get; set; }

        /// <summary>
        /// Последний известный размер сети.
        /// </summary>
        public Int32? LastKnownValue { get; set; }

        /// <summary>
        /// Это профиль текущего пользователя.
        /// </summary>
        public Boolean IsMe { get; set; }

        /// <summary>
        /// Подключена ли сеть этого соц-аккаунта.
        /// </summary>
        public Boolean IsNetworkConnected { get; set; }
    }
}
