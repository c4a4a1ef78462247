namespace UITween
{
    /// <summary>
    /// アニメーション可能オブジェクトのプロキシ
    /// </summary>
    public interface IAniamtionPartProxy
    {
        /// <summary>
        /// オブジェクトが開かれているか
        /// 
        /// True=開いている
        /// False=閉じている
        /// </summary>
        /// <returns>True:開いている / false:閉じている</returns>
        bool IsObjectOpened();

        /// <summary>
        /// オープン状態からクローズ状態に、クローズからオープン状態にする
        /// </summary>
        void ChangeStatus();

        /// <summary>
        /// アニメーションにかかる時間を秒で指定する
        /// </summary>
        /// <param name="duration">秒</param>
        void SetAniamtioDuration(float duration);

        /// <summary>
        /// アニメーションにかかる時間を取得する
        /// </summary>
        /// <returns>秒</returns>
        float GetAnimationDuration();
    }
}
