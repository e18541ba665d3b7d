-- The database pelrofen_blogs: the four tables that the Model's [Table] and [Column] attributes map.
CREATE TABLE [dbo].[pelrofen_posts] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [post_author] nvarchar(50) NOT NULL,
    [post_date] datetime NULL,
    [post_content] ntext NULL,
    [post_title] text NULL,
    [post_modified] datetime NULL,
    [post_hits] int NULL,
    [post_isTuiJian] bit NULL,
    [post_image] nvarchar(250) NULL,
    [post_nickname] nvarchar(50) NULL,
    [post_authorId] int NULL
);

CREATE TABLE [dbo].[pelrofen_users] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [user_login] nvarchar(60) NULL,
    [user_pass] nvarchar(64) NULL,
    [user_nicename] nvarchar(50) NULL,
    [user_regtime] datetime NULL,
    [user_status] int NULL,
    [display_name] nvarchar(250) NULL,
    [user_image] nvarchar(250) NULL,
    [user_email] nvarchar(50) NULL
);

CREATE TABLE [dbo].[pelrofen_comments] (
    [comment_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [comment_post_ID] int NOT NULL,
    [comment_author] nvarchar(50) NULL,
    [comment_author_email] nvarchar(50) NULL,
    [comment_authot_ip] nvarchar(100) NULL,
    [comment_date] datetime NULL,
    [comment_content] text NULL
);

CREATE TABLE [dbo].[pelrofen_links] (
    [link_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [link_url] nvarchar(255) NULL,
    [link_name] nvarchar(50) NULL,
    [link_image] nvarchar(255) NULL
);
