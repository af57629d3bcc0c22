using Xunit;

// テストはプロセス全体のイベントログ（MONO_EVENTLOG_TYPE）、レジストリー、設定、カルチャーを共有するので順に走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]
